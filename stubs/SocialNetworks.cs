// Stand-in for the phone's share plugin (not the plugin): nothing leaves the phone; the title
// and URL last handed to it are kept.
public static class SocialNetworks {
	public static string shared;

	public static void ShareURL (string title, string url) {
		shared = title + " " + url;
	}
}
