/*
 * Shows or hides a free, ad-based purchase button depending on whether an ad is currently
 * available. Start caches the Button, applies the current state once, and then adds
 * UpdateButtonState to VidCoin.OnCampaignsUpdate so that each campaign update checks availability
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAP_VidCoin : InAppPurchase
{
	private Button m_ButtonToUpdate;
	public GameObject m_SelfGameObject;
	// Use this for initialization
	void Start ()
	{
		m_SelfGameObject = gameObject;
		Debug.LogError("[ShopItem] Can't find Text component on Price/Price Text ");
		m_ButtonToUpdate = GetComponent<Button>();
		UpdateButtonState();
		VidCoin.OnCampaignsUpdate.Add(UpdateButtonState);
	}
	
	protected void UpdatePriceDisplay(){
		string priceString = "FREE!";
	}
	private void UpdateButtonState( )
	{
		// Reads availability from the SEC_AdManager singleton, so that instance must exist before
		// Start runs.
		if (SEC_AdManager.Instance.AdAvailable)
			EnableButton();
		else
			DisableButton();
	}

	public void DisableButton()
	{
		// Deactivating the object hides the button entirely, and the grey tint is applied to the
		// colour block while it is hidden.
		m_SelfGameObject.SetActive(false);
		var colourBlock = m_ButtonToUpdate.colors;
		colourBlock.normalColor = Color.grey;
		m_ButtonToUpdate.colors = colourBlock;
	}

	public void EnableButton()
	{
		m_SelfGameObject.SetActive(true);
		var colourBlock = m_ButtonToUpdate.colors;
		colourBlock.normalColor = Color.white;
		m_ButtonToUpdate.colors = colourBlock;
	}
}
