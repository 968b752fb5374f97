// Stand-in for the store-link helpers (rate-us page and promoted games). It opens nothing and holds
// no store address; it only reports in the player's log which link was asked for.
using UnityEngine;

public static class AGameUtils
{
	public static void rateUsLink () { Debug.Log ("store link: rateUsLink"); }
	public static void InGamePublicity1 () { Debug.Log ("store link: InGamePublicity1"); }
	public static void InGamePublicity2 () { Debug.Log ("store link: InGamePublicity2"); }
	public static void InGamePublicity3 () { Debug.Log ("store link: InGamePublicity3"); }
}
