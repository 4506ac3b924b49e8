using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string NoAdsDone = "NoAdsDone";

	void Awake ()
	{
		mee = this;
	}

	// Shows the text as an Android toast, through the game's plugin jar.
	public void jarToast (string text)
	{
		new AndroidJavaClass ("com.game.plugin.Toast").CallStatic ("show", text);
	}
}
