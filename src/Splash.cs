/*
 * Waits two seconds after the splash scene starts, then loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("MainMenu", 2);
	}
	
    void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
