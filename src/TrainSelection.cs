/*
 * Runs a showroom screen where the player browses six trains by a 1-based index, buys or unlocks
 * them, and picks one to play. Ownership and cash live in PlayerPrefs: "TrainStatus"+n is 1 once
 * train n is owned, "TotalMoney" holds cash and "SelTrain" stores the chosen train. Start marks
 * train 1 owned, restores the index and calls CheckLocks. Next, Prev and BuyTrain also refresh
 * through CheckLocks, which shows the current train's model, specs and title and switches the
 * price, buy and share controls. Continue runs from a button or from a click on an object named
 * "Cube". It saves the index and loads "LevelSelection", but only for an owned train.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TrainSelection : MonoBehaviour
{
		public GameObject Camera;
		/// <summary>
		/// Position of the shown train, from 1 to 6. The arrays are read at index - 1.
		/// </summary>
		public int index;
		public int SelTrain;
		public GameObject MyCam;
		public GameObject StorePanel;
		public GameObject PriceParent;
		public GameObject StorePanelMask;
		public Transform[] CamPoses;
		public Image Status;
		public Image Buy;
		public Image Play;
		public Sprite[] StatusSprites;
		public Text PriceText, MoneyAvailText;
		/// <summary>
		/// Indexed by train number minus one, so TrainPrices[0] is train 1's price.
		/// </summary>
		public int[] TrainPrices;
		public GameObject[] AllTrains,AllSpecs,AllTitles;	
		public GameObject Nextbtn,Prevbtn;
		public GameObject[] AllButtons;
		public OrbitCamera Cam;
	public GameObject ShareToUnlock;

	public GameObject unlockBtn;

	public GameObject UnlcokTrainsPopup;

	public GameObject UnlockBuy;

	public GameObject BuyPoupChild;

		public static TrainSelection instance;


		public GameObject Particle;

		public void Share() {
			// Sharing marks train 2 owned; CheckLocks offers sharing instead of a price for that
			// train.
			PlayerPrefs.SetInt ("TrainStatus2", 1);
			FBMainMenu.Instance.ShareLevelCompleteNormal();

			ShareToUnlock.SetActive(false);
		}

		public void BackBtn() {
			Application.LoadLevel ("Menu");
		}


		public void WatchVideo() {
			if (UnityEngine.Advertisements.Advertisement.IsReady ("rewardedVideo")) {
				UnityEngine.Advertisements.Advertisement.Show ("rewardedVideo", new UnityEngine.Advertisements.ShowOptions () {
					resultCallback = result => {
						Debug.Log ("UnityAdsss=" + result.ToString ());
						// The result name is compared as text, so only a finished view adds 500
						// cash.
						if (result.ToString () == "Finished") {
							PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + 500);
							gameConfigs.mee.jarToast ("Congratulations! 500 Cash added succesfully.");
							MoneyAvailText.text = PlayerPrefs.GetInt ("TotalMoney").ToString ();
						}
					}
				});
			} else {
				gameConfigs.mee.jarToast ("Video is getting ready, please wait");
			}
		
		}

		void Start ()
		{
			instance = this;
			BGSoundManager.instance.ChangeBGMusic (1, true);
		if (PlayerPrefs.GetInt ("TrainStatus6") == 1) {
			unlockBtn.gameObject.SetActive (false);
		}
		
			for(int i=0;i<AllButtons.Length;i++)
		
					{
							iTween.ScaleFrom (AllButtons [i], iTween.Hash (
				"x", 0.4f,
				"time", 1f,
				"easetype", iTween.EaseType.easeOutSine));
					}
			// Runs on every entry, so the default SelTrain of 1 always points at an owned train.
			PlayerPrefs.SetInt("TrainStatus1",1);
					if (!PlayerPrefs.HasKey ("SelTrain")) {
							PlayerPrefs.SetInt ("SelTrain", 1);
					}
					// From here on only index changes, as the player browses; SelTrain keeps the
					// value loaded at start.
					SelTrain = index = PlayerPrefs.GetInt ("SelTrain");

					CheckLocks ();
					if (SceneFader.instance != null) {
							SceneFader.instance.FadeIn (true);
					}
					MoneyAvailText.text = PlayerPrefs.GetInt ("TotalMoney").ToString ();
		}


		public void CloseTrainsUnlockPop()
		{
			UnlcokTrainsPopup.SetActive(false);
		}

		void Update ()
		{
					if (Input.GetMouseButtonDown (0)) {

							// Clicks reach the 3D scene only while the store panel is closed.
							if (!StorePanel.activeInHierarchy) {
									var hit = new RaycastHit ();
									var ray = Camera.GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
				
									if (Physics.Raycast (ray, out hit)) {
											MonoBehaviour.print ("hitting");
											if (hit.collider.transform.name == "Cube") {
							

													Continue ();
											}
									}
							}
					}
		}
		
		private void HideAllTrains ()
		{
				for (var i=0; i<AllTrains.Length; i++) {
						AllTrains [i].SetActive (false);
						AllSpecs [i].SetActive (false);
						AllTitles [i].SetActive (false);
				}
		}

		public void BuyTrain ()
		{
				Debug.Log ("Buy");
				// Example: with 1200 cash and a price of 1000, cash drops to 200 and the train
				// becomes owned. With 800 cash the store opens instead. Either way CheckLocks then
				// refreshes the controls.
				if (PlayerPrefs.GetInt ("TotalMoney") >= TrainPrices [index - 1]) {
						PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") - TrainPrices [index - 1]);
				PlayerPrefs.SetInt ("TrainStatus" + index, 1);

			} else {
				Debug.Log("BuyinElse");
				StorePanel.SetActive(true);
				StorePanelMask.SetActive(true);
				StorePanel.SendMessage ("TweenStore");
				
					}
					CheckLocks ();
		}
		
		public void SowStore ()
		{
			StorePanel.SetActive (true);
						StorePanelMask.SetActive (true);

					StorePanel.SendMessage ("TweenStore");

		}
		
		public void Next ()
		{
					if (index < 6) {
						index++;
			Cam.DiffValue.x += UnityEngine.Random.Range (-0.001f, 0.001f);
						CheckLocks ();
					}
		}
		
		public void Prev ()
		{
					Cam.DiffValue.x += UnityEngine.Random.Range (-0.001f, 0.001f);

					if (index > 1) {	
							index--;
							CheckLocks ();
					}
		}

		public void CheckLocks ()
		{		
			
			// The running tween is stopped and the scale reset to 0.8, so each switch starts the
			// same x 0.5 pop-in.
			iTween.Stop(AllSpecs[index - 1].gameObject);
					AllSpecs [index - 1].transform.localScale = new Vector3 (0.8f, 0.8f, 1f);
					iTween.ScaleFrom(AllSpecs[index - 1], iTween.Hash(
						"x", 0.5f,
							"time", 0.5f,
							"easetype", iTween.EaseType.easeOutSine));
			if (index == 1) {
				Prevbtn.SetActive (false);
			} else {
				Prevbtn.SetActive (true);
			}
			
			if (index == 6) {
				Nextbtn.SetActive (false);
			} else {
				Nextbtn.SetActive (true);
			}


					// AllTrains, AllSpecs and AllTitles must have the same length and order, since
					// they share one index.
					HideAllTrains ();
					AllTrains [index-1].SetActive (true);
					AllSpecs [index-1].SetActive (true);
					AllTitles [index-1].SetActive (true);
			ShareToUnlock.SetActive(false);
					// A missing key reads as 0, so a train that was never bought counts as locked.
					if (PlayerPrefs.GetInt ("TrainStatus" + index) == 0) {

						if(index==2)
						{
						ShareToUnlock.SetActive(true);
						PriceText.gameObject.SetActive (false);
						PriceParent.SetActive(false);
						Buy.gameObject.SetActive (false);
						}else{
							PriceText.gameObject.SetActive (true);
						  PriceParent.SetActive(true);
						PriceText.text = TrainPrices [index-1].ToString ();
							 Buy.gameObject.SetActive (true);

						}
					} else {
				PriceText.gameObject.SetActive (false);
						PriceParent.SetActive(false);
				Buy.gameObject.SetActive (false);
					}
			 
					
					MoneyAvailText.text = PlayerPrefs.GetInt ("TotalMoney").ToString ();
		}
	
		public void Continue ()
		{
					// A locked train does nothing here and shows no message.
					if (PlayerPrefs.GetInt ("TrainStatus" + index) == 1) {
						
							PlayerPrefs.SetInt ("SelTrain", index);
							Application.LoadLevel ("LevelSelection"); 
					}
		}
			
		void LockAllTrains()

		{   
			// Starts at 2, so train 1 keeps its owned status.
			for(int i=2;i<=6;i++)
			{
				PlayerPrefs.SetInt("TrainStatus"+i,0);
			}
			

		}
		
		void UnLockAllTrains()
		{
			for(int i=2;i<=6;i++)
			{
				PlayerPrefs.SetInt("TrainStatus"+i,1);
			}
		}

		public void BuyAllTrains()
		{
			// Starts a GoogleIAB purchase of the third SKU in InAppPurchaseManager.allSkus; this
			// method sets no train status itself.
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
		}
}
