/*
 * Shows the wallet's current coin balance in this object's Text, refreshing it every 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserBalanceWidget : MonoBehaviour
{
	
	private Text BalanceText;
	
	void Start()
	{
		BalanceText = GetComponent<Text>();
		if(BalanceText == null){
			Debug.LogError("[UserBalanceWidget] Can't find Text component on this gameobject");
		}
		// The method is invoked by its name string, so renaming UpdateBalanceWidget silently stops
		// the refresh.
		InvokeRepeating("UpdateBalanceWidget", 0, .1f);
	}
	
	private void UpdateBalanceWidget()
	{
		BalanceText.text = UserWallet.CurrentBalance.ToString();
	}
}
