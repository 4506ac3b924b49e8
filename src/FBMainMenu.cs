/*
 * Awake stores the object as the static Instance; ShareLevelCompleteNormal posts a fixed store
 * link with a title and description.
 */
using System;
using Facebook.Unity;
using UnityEngine;

public class FBMainMenu : MonoBehaviour
{
	public static FBMainMenu Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void ShareLevelCompleteNormal ()
	{
		FB.ShareLink (new Uri ("https://play.google.com/store/apps"), "Level complete!", "I completed a level. Can you beat it?");
	}
}
