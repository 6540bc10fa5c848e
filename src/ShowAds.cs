using UnityEngine;

/// <summary>
/// Each flag makes its own ad request, so with several flags set one click shows several ads.
/// </summary>
public class ShowAds : MonoBehaviour {
	public bool showInterstitial;
	public bool showMoreGames;
	public bool showVideoTrailer;
	
	private bool videoAvailable;
	
	void OnClick(){
		
		if (showInterstitial == true)
		{
			// Check whether the next video is ready for display
			if (HZVideoAd.isAvailable("default"))
			{
				// If so, show it.
				HZVideoAd.show("default");
				// Fetching right after showing queues a video for the next click.
				HZVideoAd.fetch("default");
			}
			else
			{
				AppLovin.ShowRewardedInterstitial();
			}
			
			// This Upsight request is sent whichever network showed the video.
			Upsight.sendContentRequest("free_games_placement", true, true, null);
		}
		
		if (showMoreGames == true)
		{
			// Check whether the next video is ready for display
			if (HZVideoAd.isAvailable("default"))
			{
				// If so, show it.
				HZVideoAd.show("default");
				HZVideoAd.fetch("default");
			}
			else
			{
				AppLovin.ShowRewardedInterstitial();
			}
			
			Upsight.sendContentRequest("more_games_placement", true, true, null);
		}
		
		if(showVideoTrailer	 == true)
		{
			// Check whether the next video is ready for display
			if (HZVideoAd.isAvailable("default"))
			{
				// If so, show it.
				HZVideoAd.show("default");
				HZVideoAd.fetch("default");
			}
			else
			{
				// Unlike the other two paths, the trailer path sends to Upsight only when Heyzap
				// has no video.
				Upsight.sendContentRequest("game_over_both", true,true , null);
				AppLovin.ShowRewardedInterstitial();
			}
		}
		
	}
}
