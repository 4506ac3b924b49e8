// Stand-in for the Facebook SDK's share call: prints what it was given.
using System;

namespace Facebook.Unity
{
	public static class FB
	{
		public static void ShareLink (Uri contentURL, string contentTitle = "", string contentDescription = "")
		{
			UnityEngine.Debug.Log ("FB share: " + contentTitle + " " + contentURL);
		}
	}
}
