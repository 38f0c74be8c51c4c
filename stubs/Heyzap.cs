// A plain stand-in for the Heyzap ad service: fetch makes an ad available and show uses it up, logging it, and
// each reports to its listener as Heyzap does. Reports are queued and delivered one after another, never from
// inside a listener that is still running.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		/// <summary>
		/// Does nothing in this stub; the real start initializes the Heyzap SDK.
		/// </summary>
		public static void start(string publisherId, int options)
		{
		}

		internal static void Report(Delegate listener, params string[] adStates)
		{
			foreach (string adState in adStates)
			{
				reports.Enqueue(delegate
				{
					if (listener != null)
					{
						listener.DynamicInvoke(adState, string.Empty);
					}
				});
			}
			if (isReporting)
			{
				return;
			}
			isReporting = true;
			while (reports.Count > 0)
			{
				reports.Dequeue()();
			}
			isReporting = false;
		}

		static Queue<Action> reports = new Queue<Action>();
		static bool isReporting;
	}

	class Ad
	{
		/// <summary>
		/// The ad is available at once and reported before returning. The real fetch loads over the
		/// network and reports later.
		/// </summary>
		public void Fetch()
		{
			isAvailable = true;
			HeyzapAds.Report(listener, "available");
		}

		/// <summary>
		/// The states are reported before returning. The real SDK reports them as the ad plays.
		/// </summary>
		public void Show(string kind, params string[] adStates)
		{
			isAvailable = false;
			Debug.Log("Heyzap: " + kind + " ad shown");
			HeyzapAds.Report(listener, adStates);
		}

		public Delegate listener;
		public bool isAvailable;
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		static Ad ad = new Ad();

		public static void setDisplayListener(AdDisplayListener listener)
		{
			ad.listener = listener;
		}

		public static void fetch()
		{
			ad.Fetch();
		}

		public static void show()
		{
			ad.Show("interstitial", "show", "hide");
		}

		public static bool isAvailable()
		{
			return ad.isAvailable;
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		static Ad ad = new Ad();

		public static void setDisplayListener(AdDisplayListener listener)
		{
			ad.listener = listener;
		}

		public static void fetch()
		{
			ad.Fetch();
		}

		public static void show()
		{
			ad.Show("incentivized", "show", "incentivized_result_complete", "hide");
		}

		public static bool isAvailable()
		{
			return ad.isAvailable;
		}
	}
}
