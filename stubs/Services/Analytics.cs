// Stand-in for the Google Analytics plug-in: each event hit is kept and logged; nothing leaves the
// machine.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics
{
	public static GoogleAnalytics Client = new GoogleAnalytics();
	public List<string> Hits = new List<string>();

	public void SendEventHit(string category, string action, string label, int value)
	{
		string hit = category + "/" + action + "/" + label + "/" + value;
		Hits.Add(hit);
		Debug.Log("[Analytics stand-in] " + hit);
	}
}
