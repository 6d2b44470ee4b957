/*
 * Turns the on-screen left and right buttons into a ramped steering value: while a button is held,
 * Horizontal moves 0.05 per frame toward ±1, and releasing both snaps it to 0; every frame's value
 * goes to controlHub.
 */
using UnityEngine;

public class TouchHandler : MonoBehaviour {



	public bool isRightPressed;
	public bool isLeftPressed;

	private float Horizontal;
	// Use this for initialization
	void Start () {
		Horizontal = 0;

	}
	
	// Update is called once per frame
	void Update () {

		// Right wins when both are held.
		if (isRightPressed) {
			// The bound is checked before adding, so the value may end up to one step past ±1.
			if(Horizontal<1){
				Horizontal+=0.05f;
			}
			controlHub.Instance.Horizontal = Horizontal;
		}else if(!isRightPressed && !isLeftPressed){
			Horizontal = 0;
			controlHub.Instance.Horizontal = Horizontal;
		}else if (isLeftPressed) {
			if(Horizontal>-1){
				Horizontal-=0.05f;
			}
			controlHub.Instance.Horizontal = Horizontal;
		}

	}


	public void onPointerDownRightButton(){
		isRightPressed = true;
	}
	public void onPointerUpRightButton(){
		isRightPressed = false;
	}
	public void onPointerDownleftButton(){
		isLeftPressed = true;
	}
	public void onPointerUpleftButton(){
		isLeftPressed = false;
	}
}
