// Stand-in for the ad service on the object tagged "ads_obj", which the scripts reach by
// SendMessage. It shows no ad; it only reports in the player's log what was asked for.
using UnityEngine;

public class AdService : MonoBehaviour
{
	void start_ad () { Debug.Log ("ads: banner"); }
	void ShowAdmobInterstitial () { Debug.Log ("ads: interstitial"); }
}
