// The start: loads the train selection scene as the engine would, then takes the player's actions from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TrainSelectionScene
{
	public static TrainSelection screen;

	/// <summary>
	/// Six ("Train") gives Train1 to Train6; each joins GameObject.all in its constructor.
	/// </summary>
	static GameObject[] Six (string name)
	{
		return Enumerable.Range (1, 6).Select (i => new GameObject (name + i)).ToArray ();
	}

	public static void Load ()
	{
		GameObject cube = new GameObject ("Cube");
		cube.AddComponent<Collider> ();
		cube.transform.localScale = new Vector3 (4, 3, 12);
		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		// The cube is the only collider set up here; with DiffValue at zero the camera sits at (0,
		// 0, -10) facing +z, so a tap at 400 240 casts the ray (0, 0, 1) into the cube's box, z -6
		// to 6.
		OrbitCamera orbit = camera.AddComponent<OrbitCamera> ();
		orbit.target = cube.transform;

		// Fields are set before Engine.Load, so they are in place when Awake and Start are sent.
		screen = new GameObject ("TrainSelection").AddComponent<TrainSelection> ();
		screen.Camera = camera;
		screen.Cam = orbit;
		screen.AllTrains = Six ("Train");
		screen.AllSpecs = Six ("Specs");
		screen.AllTitles = Six ("Title");
		screen.TrainPrices = new int[] { 0, 2000, 3000, 5000, 8000, 12000 };
		screen.PriceText = new GameObject ("Price").AddComponent<Text> ();
		screen.PriceParent = new GameObject ("PriceParent");
		screen.MoneyAvailText = new GameObject ("Money").AddComponent<Text> ();
		screen.Buy = new GameObject ("Buy").AddComponent<Image> ();
		screen.Nextbtn = new GameObject ("Next");
		screen.Prevbtn = new GameObject ("Prev");
		screen.AllButtons = new GameObject[] { screen.Nextbtn, screen.Prevbtn, screen.Buy.gameObject };
		screen.StorePanel = new GameObject ("StorePanel");
		screen.StorePanel.AddComponent<StorePanelTween> ();
		screen.StorePanel.SetActive (false);
		screen.StorePanelMask = new GameObject ("StorePanelMask");
		screen.StorePanelMask.SetActive (false);
		screen.ShareToUnlock = new GameObject ("ShareToUnlock");
		screen.unlockBtn = new GameObject ("UnlockAllTrains");
		screen.UnlcokTrainsPopup = new GameObject ("TrainsUnlockPopup");

		// Only objects already in GameObject.all when Engine.Load runs get Awake, where
		// BGSoundManager, FBMainMenu, SceneFader and gameConfigs set their static instances.
		new GameObject ("gameConfigs").AddComponent<gameConfigs> ();
		new GameObject ("FBMainMenu").AddComponent<FBMainMenu> ();
		GameObject sound = new GameObject ("BGSoundManager");
		sound.AddComponent<AudioSource> ();
		// Index 0 is "menu", 1 "selection".
		sound.AddComponent<BGSoundManager> ().clips = new AudioClip[] { new AudioClip { name = "menu" }, new AudioClip { name = "selection" } };
		new GameObject ("SceneFader").AddComponent<SceneFader> ().cover = new GameObject ("FaderCover").AddComponent<Image> ();
		new GameObject ("InAppPurchaseManager").AddComponent<InAppPurchaseManager> ();
		new GameObject ("PushNotificator").AddComponent<PushNotificator> ();

		Engine.Load ();
		// 30 frames of 1/30 s.
		Engine.Run (1);
	}

	// A button by the method it calls, "tap X Y", or "push KEY VALUE" (a bare "push" has no data).
	public static string Step (string action)
	{
		string[] words = action.Split (' ');
		if (words [0] == "tap") {
			// Engine.Run clears this after the first frame, so one frame's Updates see the tap.
			Input.mouseButtonDown = true;
			Input.mousePosition = new Vector3 (float.Parse (words [1]), float.Parse (words [2]), 0);
		} else if (words [0] == "push") {
			// Values stay strings: "push coins 300" passes { coins: "300" }.
			OneSignal.Receive ("push", words.Length > 2 ? new Dictionary<string, object> { { words [1], words [2] } } : null, false);
		} else {
			// An unknown name does nothing.
			screen.gameObject.SendMessage (words [0]);
		}
		// Lets Update react and any Invoke due within a second run before State is read.
		Engine.Run (1);
		return State ();
	}

	public static string State ()
	{
		// No active train gives FindIndex -1, printed as train 0; the level part appears only once
		// a level is asked for.
		return "train " + (Array.FindIndex (screen.AllTrains, t => t.activeSelf) + 1)
			+ " | price " + (screen.PriceText.gameObject.activeSelf ? screen.PriceText.text : "hidden")
			+ " | buy " + (screen.Buy.gameObject.activeSelf ? "shown" : "hidden")
			+ " | money " + screen.MoneyAvailText.text
			+ " | store " + (screen.StorePanel.activeSelf ? "open" : "closed")
			+ (Application.loadedLevelName == null ? "" : " | level " + Application.loadedLevelName);
	}

	static void Main ()
	{
		Load ();
		Console.WriteLine (State ());
		string line;
		// Ends at end of input.
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine (Step (line));
		}
	}
}
