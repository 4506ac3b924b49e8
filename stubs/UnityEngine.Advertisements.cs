// Stand-in for the engine's ads service (UnityEngine.Advertisements): the video plays to its end and reports Finished, unless a test makes it not ready or skipped.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady (string placementId)
		{
			return ready;
		}

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Debug.Log ("Advertisement shows " + placementId);
			showOptions.resultCallback (result);
		}
	}
}
