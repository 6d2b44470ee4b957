/*
 * Drives the bike selection screen by spawning one bike prefab at CyclePosition and letting the
 * arrow buttons swap it while saving its index as VehicleSelected. VehicleLock is filled from
 * PlayerPrefs, and 0 in it means locked. A locked bike can be bought through BuyPanel, which
 * unlocks it and takes its price from the saved coins. Update keeps the arrows inside the bike
 * list and treats index 0 as free, and both exits load their scene behind the Loading overlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleSelectiion : MonoBehaviour {


	[Header("GUI")]
	[Space(10)]
	public Text CyclePriceTxt;
	public GameObject RightButton;
	public GameObject LeftButton; 
	public Text PlayerCash;
	public GameObject NextButton , BuyButton , NotEnough;
	public GameObject BuyPanel;
	public GameObject Loading;

	[Header("Vehicle")]
	[Space(10)]
	public GameObject[] Cycles;
	public GameObject CyclePosition;

	[Header("Vehicle Price")]
	[Space(10)]
	public int[] CyclePrice; 

	[Header("Vehicle Lock")]
	[Space(10)]
	public GameObject LockImage;
	public int[] VehicleLock;

	private int PLayerTotalCoins;
	private int Bike;
	private int CoinsUse;
	/// <summary>
	/// Restores full volume and normal time so this screen runs whatever an earlier scene left set.
	/// </summary>
	void Awake(){
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}

	// Use this for initialization
	void Start () {
		GoogleAnalyticsV4.instance.LogScreen ("Bike Selection");
		// Read once; after that the total changes only in CoinsDedict, which refreshes this copy
		// and the label.
		PLayerTotalCoins = PlayerPrefs.GetInt ("Coins");
		PlayerCash.text = PLayerTotalCoins.ToString ();

	
		Bike = 0;
		Instantiate (Cycles [Bike], CyclePosition.transform.position, CyclePosition.transform.rotation);
		// Slot 0 is not loaded, as the first bike is free; an absent key reads 0, which means
		// locked.
		VehicleLock [1] = PlayerPrefs.GetInt ("Vehicle2");
		VehicleLock [2] = PlayerPrefs.GetInt ("Vehicle3");
		VehicleLock [3] = PlayerPrefs.GetInt ("Vehicle4");
		VehicleLock [4] = PlayerPrefs.GetInt ("Vehicle5");

	}


	public void NextBike(){
		// Assumes the displayed bike is the Player-tagged object; Update hides RightButton at the
		// last index, keeping Bike inside Cycles.
		Destroy (GameObject.FindGameObjectWithTag ("Player"));
		Bike++;
		Instantiate (Cycles [Bike], CyclePosition.transform.position, CyclePosition.transform.rotation);
		 CyclePriceTxt.text = CyclePrice[Bike].ToString ();
		// The index is saved even for a locked bike, while NextButton stays hidden until it is
		// bought.
		PlayerPrefs.SetInt("VehicleSelected",Bike);
		// For a locked bike, Buy is offered only if the coins cover the price; for example, 300
		// coins against 500 shows NotEnough instead.
		if (VehicleLock [Bike] == 0) {
			LockImage.SetActive (true);
			NextButton.SetActive (false);
			if (PLayerTotalCoins >= CyclePrice [Bike]) {
				BuyButton.SetActive (true);
				NotEnough.SetActive (false);
			} else {
				BuyButton.SetActive (false);
				NotEnough.SetActive (true);
			}
		}else {
			BuyButton.SetActive (false);
			NotEnough.SetActive (false);
			LockImage.SetActive (false);
			NextButton.SetActive (true);
				}
	}



	public void PreviousBike(){
		Destroy (GameObject.FindGameObjectWithTag ("Player"));
		Bike--;
		Instantiate (Cycles [Bike], CyclePosition.transform.position, CyclePosition.transform.rotation);
		CyclePriceTxt.text = CyclePrice[Bike].ToString ();
		PlayerPrefs.SetInt("VehicleSelected",Bike);
		if (VehicleLock [Bike] == 0) {
			LockImage.SetActive (true);
			NextButton.SetActive (false);
			if (PLayerTotalCoins >= CyclePrice [Bike]) {
				BuyButton.SetActive (true);
				NotEnough.SetActive (false);
			} else {
				BuyButton.SetActive (false);
				NotEnough.SetActive (true);
			}
		}else {
			BuyButton.SetActive (false);
			NotEnough.SetActive (false);
			LockImage.SetActive (false);
			NextButton.SetActive (true);
		}

	
	}

	void Update(){

		if (Application.platform == RuntimePlatform.Android) {
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				
				BackScene();
				return;
			}
		}

		if (Bike == Cycles.Length - 1) {

			RightButton.SetActive (false);
		} else {
			RightButton.SetActive(true);
		}

		// At index 0 this runs every frame, overriding the lock UI set by PreviousBike and saving
		// the selection again.
		if (Bike == 0) {
			PlayerPrefs.SetInt("VehicleSelected",Bike);
			NextButton.SetActive(true);
			CyclePriceTxt.text = "Free";
			BuyButton.SetActive(false);
			NotEnough.SetActive(false);
			LeftButton.SetActive(false);
			LockImage.SetActive(false);
		}                                      
		else {
		
			LeftButton.SetActive(true);
		}
	
	}

	public void Buybtn(){

		BuyButton.SetActive(false);
		BuyPanel.SetActive(true);

		BuyPanel.GetComponent<Animator>().SetBool("Show",true);

	}


	public void Yesbtn(){

		// Each bike stores its own index as its unlock value, the same values the purchase script
		// writes.
		if(Bike==1){
			PlayerPrefs.SetInt("Vehicle2",1);
			VehicleLock[Bike] = 1;
		}
		if(Bike==2){
			PlayerPrefs.SetInt("Vehicle3",2);
			VehicleLock[Bike] = 2;
		}
		if(Bike==3){
			PlayerPrefs.SetInt("Vehicle4",3);
			VehicleLock[Bike] = 3;
		}
		if(Bike==4){
			PlayerPrefs.SetInt("Vehicle5",4);
			VehicleLock[Bike] = 4;
		}
		CoinsDedict ();
		LockImage.SetActive (false);
		BuyButton.SetActive (false);
		NextButton.SetActive (true);
		BuyPanel.GetComponent<Animator>().SetBool("Show",false);
	}

	public void NoBtn(){
		BuyButton.SetActive (true);
		BuyPanel.GetComponent<Animator>().SetBool("Show",false);
	}


	void CoinsDedict(){
		// For example, 800 coins and a 500 price save 300, which is read back into the local total
		// and label.
		CoinsUse = PLayerTotalCoins - CyclePrice [Bike];
		PlayerPrefs.SetInt ("Coins",CoinsUse);
		PLayerTotalCoins = PlayerPrefs.GetInt ("Coins");
		PlayerCash.text = PLayerTotalCoins.ToString ();
	}

	public void Nextscene(){   //ScenesManagement
		Loading.SetActive (true);
		StartCoroutine (LevelSelection ());
		}

	/// <summary>
	/// Waits two seconds with the Loading overlay shown before LevelSelection loads.
	/// </summary>
	IEnumerator LevelSelection(){
		
		yield return new WaitForSeconds (2.0f);
		SceneManager.LoadScene ("LevelSelection");
		StopCoroutine (LevelSelection ());
	}

	public void BackScene(){  
		Loading.SetActive (true);
		StartCoroutine (LoadBackScene ());

	}

	IEnumerator LoadBackScene(){
		yield return new WaitForSeconds (1.5f);
		SceneManager.LoadScene ("MainMenu");
	}
}
