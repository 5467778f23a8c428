/*
 * Keeps the player's money in PlayerPrefs as two counters: a spendable current balance, and an
 * absolute total that only AddMoneyToBalance increases. Every method reads or writes PlayerPrefs
 * directly, so the static field only mirrors the last value read or written.
 */
using UnityEngine;

public class UserWallet : MonoBehaviour {

    private static int m_CurrentBalance = 0;
    public static int CurrentBalance
    {
        get
        {
            // A missing key reads as 0.
            m_CurrentBalance = PlayerPrefs.GetInt("currentBalance");
            return m_CurrentBalance;
        }
    }
    public static int AbsoluteBalance
    {
        get
        {
            return PlayerPrefs.GetInt("absoluteBalance");
        }
    }

    public static bool IsPurchased(string itemId)
    {
        // Any nonzero value stored under the item id counts as purchased; a missing key reads 0
        // and returns false.
        if (PlayerPrefs.GetInt(itemId) == 0)
        {
            return false;
        }
        return true;
    }

    public static void AddMoneyToBalance(int n)
    {
        if (n < 0)
        {
            Debug.LogError("[UserWallet] Can't add a negative value to balance");
            return;
        }
        m_CurrentBalance = PlayerPrefs.GetInt("currentBalance");
        m_CurrentBalance += n;
        Debug.Log("Money added");
        //First save in currentBalance variable
        PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);

        //And now save in absolute
        int _balance = PlayerPrefs.GetInt("absoluteBalance");
        _balance += n;
        PlayerPrefs.SetInt("absoluteBalance", _balance);
        PlayerPrefs.Save();
    }

    public static void RemoveMoneyFromBalance(int n)
    {
        if (n < 0)
        {
            Debug.LogError("[UserWallet] Can't remove negative value to balance");
            return;
        }

        // No lower bound is applied: removing 80 from 50 stores -30.
        m_CurrentBalance = PlayerPrefs.GetInt("currentBalance");
        m_CurrentBalance -= n;
        PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);
        PlayerPrefs.Save();
    }

    public static void SetUserBalance(int n)
    {
        // Overwrites only the current balance; the absolute total is left as it was.
        m_CurrentBalance = n;
        PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);
        PlayerPrefs.Save();
    }

}
