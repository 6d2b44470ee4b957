/*
 * Picks one of four weather presets at random when the scene starts. It applies the preset through
 * render settings, the scene light, effect objects and a looping AudioSource clip. Instance holds
 * the handler that started last. Preset 2 also starts a coroutine that repeats a lightning flash
 * and sound.
 */
using UnityEngine;
using System.Collections;

public class WeatherHandler : MonoBehaviour
{

    public static WeatherHandler Instance;
    public int WeatherStyle;
    public Material NightSky;
    public GameObject Light;
	public GameObject Rains;
    public GameObject Lightning;
    public GameObject Leafs;
    AudioSource audio;
    public AudioClip RainingSound;
    public AudioClip LightningSound;
    public AudioClip BirdsChirping;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        // The integer overload of Random.Range excludes its maximum, so the result is 1 to 4 and
        // each branch below can be chosen.
        WeatherStyle = Random.Range(1, 5);
        audio = GetComponent<AudioSource>();

        if (WeatherStyle == 1)
        {
            RenderSettings.fog = false;
            audio.clip = BirdsChirping;
            audio.loop = true;
            audio.Play();
        }
        else if (WeatherStyle == 2)
        {
            RenderSettings.skybox = NightSky;
			Rains.SetActive (true);
            // Light is a GameObject field, so it must carry a Light component.
            Light.GetComponent<Light>().intensity = 0.15f;
            audio.clip = RainingSound;
            audio.loop = true;
            audio.Play();
            RenderSettings.fog = false;
            StartCoroutine(Lightningbolt());
        }
        else if(WeatherStyle==3){
            Light.GetComponent<Light>().color = Color.grey;
			Rains.SetActive (true);
            audio.clip = RainingSound;
            audio.loop = true;
            audio.Play();
        }
        else if(WeatherStyle==4){
			Leafs.SetActive (true);
            audio.clip = BirdsChirping;
            audio.loop = true;
            audio.Play();
        }
    }

    IEnumerator Lightningbolt()
    {
        yield return new WaitForSeconds(10);
        Lightning.GetComponent<ParticleSystem>().Play();
        audio.PlayOneShot(LightningSound);
        // The coroutine starts a new copy of itself, so lightning repeats every 10 seconds until
        // this object is destroyed.
        StartCoroutine(Lightningbolt());
    }
}
