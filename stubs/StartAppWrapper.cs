// A plain stand-in of the ad SDK's wrapper: there is no ad service here, so each call only says on
// standard output what it does.
using System;
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd()
		{
			Console.WriteLine("StartApp: ad loaded");
		}

		public static void showAd()
		{
			Console.WriteLine("StartApp: ad shown");
		}

		public static void showAdAndExit()
		{
			showAd();
			Application.Quit();
		}
	}
}
