// Stand-in for the ad service: not a real ad network. It receives the game's ad messages and
// only logs them.
using UnityEngine;

public class Werbung : MonoBehaviour
{
	void MSG_Create_Banner(string position)
	{
		Debug.Log("Werbung: Banner erstellt (" + position + ")");
	}

	void MSG_Show_Banner()
	{
		Debug.Log("Werbung: Banner gezeigt");
	}

	void MSG_Hide_Banner()
	{
		Debug.Log("Werbung: Banner versteckt");
	}

	void MSG_Show_Interstitial()
	{
		Debug.Log("Werbung: Interstitial gezeigt");
	}
}
