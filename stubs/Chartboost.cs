// Stand-in for the Chartboost ad service (Chartboost.CBBinding): not rebuilt; no ad is fetched.
using System;
using System.Collections.Generic;

namespace Chartboost
{
	public static class CBBinding
	{
		public static string appId, appSignature;
		public static List<string> shown = new List<string>();

		public static void init(string appId, string appSignature)
		{
			CBBinding.appId = appId;
			CBBinding.appSignature = appSignature;
		}

		// An interstitial is shown only after init.
		public static void showInterstitial(string location)
		{
			if (appId == null)
				return;
			shown.Add(location);
			Console.WriteLine("Chartboost interstitial shown: " + location);
		}
	}
}
