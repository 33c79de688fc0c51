// Stand-in for the ad service's plugin (not the service): no ad is fetched or shown; it keeps
// what a player would see, whether the banner is up and how many interstitials were asked for.
public class AdsManager {
	static AdsManager shared;

	public string admobBannerID;
	public string admobIntertitialID;
	public bool showBannerAtTop;

	public bool bannerShown;
	public int interstitialsAsked;

	public static AdsManager SharedObject () {
		if (shared == null)
			shared = new AdsManager ();
		return shared;
	}

	public void Initialize () {
	}

	public void ShowBanner () {
		bannerShown = true;
	}

	public void HideBanner () {
		bannerShown = false;
	}

	public void ShowAdmobInterstitial () {
		interstitialsAsked++;
	}
}
