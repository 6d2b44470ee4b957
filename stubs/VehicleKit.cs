// Stand-in for the vehicle kit behind controlHub and camSwitcher, which can't be had here:
// the steering input the bike takes, and a camera that follows its target.
using UnityEngine;

public class controlHub : MonoBehaviour
{
	public static controlHub Instance;
	public float Horizontal;

	void Awake () {
		Instance = this;
	}
}

public class camSwitcher : MonoBehaviour
{
	public Transform cameraTarget;

	void Update () {
		if (cameraTarget != null) transform.position = cameraTarget.position;
	}
}
