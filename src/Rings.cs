/*
 * Gathers this object's children, in order, as the course's stars, activates the first and aims
 * the game's arrow and star counter at it; StarsPickups advances RingIndex from there.
 */
using UnityEngine;

public class Rings : MonoBehaviour {



	public static Rings Instance;
	public int TotalRings;


	public GameObject[] Stars;

	public int RingIndex = 0;
	public GameObject FinishFlag;

	void Start () {
		Instance = this;
		TotalRings = this.transform.childCount;
		Stars = new GameObject[TotalRings];
		for (int i = 0; i < TotalRings; i++) {
			Stars [i] = this.gameObject.transform.GetChild (i).gameObject;
		}
		// Needs at least one child; the counter starts at 0, e.g. 0/5.
		Stars [RingIndex].SetActive (true);   // Always our First star will be 1st child.
		GameManager.Instance.ArrowTarget = Stars [RingIndex].transform;
		GameManager.Instance.StarTxt.text = RingIndex + "/" + TotalRings;
	}



}
