/*
 * Wraps the Heyzap SDK for interstitial and rewarded (incentivized) video ads, and acts only on
 * Android and iPhone players. Init starts the SDK, attaches the two display listeners and
 * prefetches one ad of each kind; the show calls display a ready ad and then fetch the next one.
 * Ad state strings arrive in the listeners. The interstitial listener auto-shows the first fetched
 * ad while Controller.canPlayStartingAd is set, and the incentivized listener fires the single
 * registered reward delegate when a video completes. Interstitials are skipped whenever
 * Controller.isProVersion is true, so Controller.Init must set that flag before it calls Init.
 */
using System;
using UnityEngine;
using Heyzap;

public static class AdManager
{

	private static HZInterstitialAd.AdDisplayListener cachedInterstitialListener;
	private static HZIncentivizedAd.AdDisplayListener cachedIncentivizedListener;
	/// <summary>
	/// Holds at most one handler, because registration assigns rather than adds; the incentivized
	/// listener invokes it when a view completes.
	/// </summary>
	public static event AdManagerDelegate RewardedVideoSeenComplete;
	static string heyzapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";
	
	public static void Init()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			HeyzapAds.start(heyzapPublisherId, HeyzapAds.FLAG_NO_OPTIONS);
			// The listeners are attached before the first fetches so the "available" callbacks
			// from those fetches are delivered.
			HZIncentivizedAd.setDisplayListener (incentivizedListener);
			HZInterstitialAd.setDisplayListener(interstitialListener);
			CacheInterstitial();
			CacheRewardedVideo();
		}
	}

	public static void RegisterRewardVideoCompletion(AdManagerDelegate del)
	{
		// Registering replaces any earlier handler, so only the latest caller is rewarded.
		UnRegisterRewardVideoCompletion();
		RewardedVideoSeenComplete = del;
	}

	public static void UnRegisterRewardVideoCompletion()
	{
		if(RewardedVideoSeenComplete != null)
		{
			RewardedVideoSeenComplete = null;
		}
	}

	/// <summary>
	/// Asking also triggers a fetch when nothing is ready, so a later check can succeed; on other
	/// platforms it reports true.
	/// </summary>
	public static bool IsRewardedVideoAvailable()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			bool isAvailable = HZIncentivizedAd.isAvailable();
			if (!isAvailable)
			{
				CacheRewardedVideo();
			}
			return isAvailable;
		}
		return true;
	}

	/// <summary>
	/// Returns false only on a mobile player with no ready video, and after showing it requests the
	/// next video. On other platforms nothing is shown and true is returned.
	/// </summary>
	public static bool ShowRewardedVideo()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (IsRewardedVideoAvailable())
			{
				HZIncentivizedAd.show();
				CacheRewardedVideo();
				return true;
			}
			else
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The fetch is skipped while a video is already loaded.
	/// </summary>
	public static void CacheRewardedVideo()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(!HZIncentivizedAd.isAvailable())
			HZIncentivizedAd.fetch();
		}
	}

	public static void CacheInterstitial()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (!Controller.isProVersion)
			{
				Debug.Log("start fetching");
				HZInterstitialAd.fetch();
			}
		}
	}

	/// <summary>
	/// Handles interstitial state strings; only "available" does more than log, showing the first
	/// fetched ad while canPlayStartingAd is set.
	/// </summary>
	static HZInterstitialAd.AdDisplayListener interstitialListener = delegate(string adState, string adTag)
	{
		if (adState.Equals("show"))
		{
			
		}
		if (adState.Equals("hide"))
		{
			
		}
		if (adState.Equals("click"))
		{
			
		}
		
		// App tried to display the ad but failed
		if (adState.Equals("failed"))
		{
			Debug.Log("ad failed state= " + adState);
		}
		
		if (adState.Equals("available"))
		{
			// An ad was successfully fetched
			Debug.Log("ad fetched= " + adState);
			if (Controller.canPlayStartingAd)
			{
				// The flag is cleared after showing, so the starting ad appears at most once and
				// later fetches just cache.
				ShowInterstitial();
				Controller.canPlayStartingAd = false;
			}
		}
		
		if (adState.Equals("fetched_failed"))
		{
			Debug.Log("ad fetch failed state= " + adState);
		}
		
		// Audio has started playing
		if (adState.Equals("audio_starting"))
		{
			
		}
		if (adState.Equals("audio_finished"))
		{
			
		}
	};

	/// <summary>
	/// Reward handler: "incentivized_result_complete" calls the registered delegate if there is
	/// one, while an incomplete view grants nothing.
	/// </summary>
	static HZIncentivizedAd.AdDisplayListener incentivizedListener = delegate(string adState, string adTag)
	{
		if (adState.Equals("show"))
		{
			// Called when the ad is displayed
		}
		if (adState.Equals("hide"))
		{
			// Called when the ad dismisses
		}
		if (adState.Equals("click"))
		{
			// Called when the ad is clicked
		}
		
		// App tried to display the ad but failed
		if (adState.Equals("failed"))
		{
			Debug.Log("heyzap failed to load");
		}
		
		if (adState.Equals("available"))
		{
			// An ad was successfully fetched
		}
		
		// App tried to fetch an ad but failed
		if (adState.Equals("fetched_failed"))
		{
			Debug.Log("heyzap fetching failed");
		}
		
		// These two callbacks are specific to incentivized ads
		if (adState.Equals("incentivized_result_complete"))
		{
			// The user should be given their reward
			if (RewardedVideoSeenComplete != null)
			{
				RewardedVideoSeenComplete();
			}
		}
		if (adState.Equals("incentivized_result_incomplete"))
		{
			// The user should not get the reward
		}
	};

	/// <summary>
	/// Shows an interstitial only if one is loaded, then always asks for the next one, so a call
	/// with nothing ready still starts a fetch.
	/// </summary>
	public static void ShowInterstitial()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (!Controller.isProVersion)
			{
				Debug.Log("Ad Show Interstial available= " + HZInterstitialAd.isAvailable());
				if (HZInterstitialAd.isAvailable())
				{
					HZInterstitialAd.show();
				}
				
				CacheInterstitial();
				
			}
		}
	}

	/// <summary>
	/// Signature of the reward callback: it takes no arguments and returns nothing.
	/// </summary>
	public delegate void AdManagerDelegate();
}
