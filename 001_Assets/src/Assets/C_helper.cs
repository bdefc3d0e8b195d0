/*
 * When the component starts, Unity's Start hook prints the app's bundle ID, version and name from
 * MobileNative to the console.
 */
using UnityEngine;

public class C_helper : MonoBehaviour {

	const string appUrl = "market://details?id=com.dorvilin.pigments";

	// Use this for initialization
	void Start () {
		print(MobileNative.appBundleID);
		print(MobileNative.appVersion);
		print(MobileNative.appName);
	}
}
