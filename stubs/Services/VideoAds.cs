// Stand-in for the video ad plug-ins (VidCoin and the ad manager): there is no ad network here, so
// no ad is available; a test may say one is and run the campaigns-update callbacks.
using System;
using System.Collections.Generic;

public static class VidCoin
{
	public static List<Action> OnCampaignsUpdate = new List<Action>();
}

public class SEC_AdManager
{
	public static SEC_AdManager Instance = new SEC_AdManager();
	public bool AdAvailable;
}
