using UnityEngine;

public class Timer : MonoBehaviour {
	public float Time;
	// Use this for initialization
	void Start () {
		GameManager.Instance.Timer = Time;
	}


}
