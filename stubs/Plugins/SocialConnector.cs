// Stand-in for SocialConnector (the native share-sheet plugin): there is no share sheet here, so it
// prints what would be shared.
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		PlayerLoop.Output("[SocialConnector] Share " + text + " | " + url + " | " + textureUrl);
	}
}
