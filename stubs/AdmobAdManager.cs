// Stand-in for the ad banner plug-in: showBanner and hideBanner only set whether the banner is
// shown, which the host prints. No network, no ad.
public static class AdmobAdManager
{
	public static bool isBannerShown;

	public static void showBanner ()
	{
		isBannerShown = true;
	}

	public static void hideBanner ()
	{
		isBannerShown = false;
	}
}
