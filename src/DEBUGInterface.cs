using UnityEngine;

public class DEBUGInterface : MonoBehaviour {
    
    public void Add50ToUserBalance()
    {
        // Goes through AddMoneyToBalance, so the absolute total also grows by 50.
        UserWallet.AddMoneyToBalance(50);
    }

    public void ResetBalance()
    {
        // Only the spendable balance becomes 50. The absolute total is left as is.
        UserWallet.SetUserBalance(50);
    }
}
