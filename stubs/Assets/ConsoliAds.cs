// Stand-in for the ConsoliAds ad SDK: shows no ad and has no rewarded video. Only a test's own call
// (GiveRewardedVideo) makes one available, and showing it uses it up.
public class ConsoliAds
{
	static ConsoliAds instance;
	bool rewardedVideo;

	public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

	public void initialize(bool userConsent) { }
	public void ShowBanner(int sceneIndex) { }
	public void LoadRewarded(int sceneIndex) { }
	public void ShowInterstitial(int sceneIndex) { }

	/// <summary>Shows a rewarded video if one is there; true when it was watched to the end.</summary>
	public bool ShowRewardedVideo(int sceneIndex)
	{
		bool watched = rewardedVideo;
		rewardedVideo = false;
		return watched;
	}

	/// <summary>For tests only: makes one rewarded video available.</summary>
	public void GiveRewardedVideo() { rewardedVideo = true; }
}
