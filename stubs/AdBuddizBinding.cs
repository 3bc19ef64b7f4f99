// Stand-in for the AdBuddiz ad plug-in, written for this project; it is not the plug-in. It shows
// no ad: it keeps count of the ads asked for, so a run can see when one would show.
public static class AdBuddizBinding
{
	public static string publisherKey;
	public static bool adsCached;
	/// <summary>How many times ShowAd was called.</summary>
	public static int adsAsked;

	public static void SetAndroidPublisherKey(string key) { publisherKey = key; }
	public static void CacheAds() { adsCached = true; }
	public static void ShowAd() { adsAsked++; }
}
