/*
 * Counts the Timer field down by each frame's deltaTime and ends the game as lost once it reaches
 * zero; until then it turns Arrow toward ArrowTarget. GameComplete acts only on its first call: it
 * shows the win or lose panel and plays the matching SoundManager sound, and from then on Update
 * does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;
	public Text StarTxt;
	public Transform Arrow;
	public Transform ArrowTarget;
	public GameObject WinPanel, LoosePanel;
	public float Timer;
	private bool isGameOver;

	void Awake () {
		Instance = this;
	}

	void Update () {
		if (isGameOver) {
			return;
		}
		Timer -= Time.deltaTime;
		if (Timer <= 0) {
			GameComplete (false);
			return;
		}
		if (ArrowTarget != null) {
			Arrow.LookAt (ArrowTarget);
		}
	}

	public void GameComplete (bool isWin) {
		if (isGameOver) {
			return;
		}
		isGameOver = true;
		if (isWin) {
			WinPanel.SetActive (true);
			SoundManager.Instance.WinSound ();
		} else {
			LoosePanel.SetActive (true);
			SoundManager.Instance.LooseSound ();
		}
	}
}
