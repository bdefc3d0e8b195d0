/*
 * A Unity test screen with six IMGUI buttons in two rows of three. Each button makes one call on
 * the FlurryAnalytics singleton: log a plain event, log one with three parameters, start a timed
 * event with or without parameters, or end it with or without parameters. Each event name ends
 * with Application.platform, so events from each platform stay apart.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlurryAnalyticsTest : MonoBehaviour {
	
	/// <summary>
	/// The shorter screen side minus 40, split in three, so a 10-pixel margin, three buttons and
	/// the gaps between them fit: 10 + w + 10 + w + 10 + w + 10. A 480-pixel side gives (480 - 40)
	/// / 3, about 146.7.
	/// </summary>
	private float _buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40) / 3;
	private float _buttonHeight = 60;
	
	void OnGUI() {
		if (GUI.Button(new Rect(10 ,                                  100, _buttonWidth, _buttonHeight), "Log Event"))
		{
			FlurryAnalytics.Instance().LogEvent("TEST_EVENT_NO_PARAMS_" + Application.platform);
		}
		
		if (GUI.Button(new Rect(20 + _buttonWidth ,                   100, _buttonWidth, _buttonHeight), "Log Event\n(With params)"))
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("key0", "val0");
			parameters.Add("key1", "val1");
			parameters.Add("key2", "val2");
			FlurryAnalytics.Instance().LogEvent("TEST_EVENT_WITH_PARAMS_" + Application.platform, parameters, false);
		}
		
		if (GUI.Button(new Rect(30 + 2 * _buttonWidth ,               100, _buttonWidth, _buttonHeight), "Log Timed Event"))
		{
			FlurryAnalytics.Instance().LogTimedEvent("TEST_EVENT_TIMED_" + Application.platform);
		}
		
		if (GUI.Button(new Rect(10 ,                                  200, _buttonWidth, _buttonHeight), "Log Timed Event\n(With params)"))
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("key0", "val0");
			parameters.Add("key1", "val1");
			parameters.Add("key2", "val2");
			FlurryAnalytics.Instance().LogTimedEvent("TEST_EVENT_TIMED_" + Application.platform, parameters);
		}
		
		if (GUI.Button(new Rect(20 + _buttonWidth ,                   200, _buttonWidth, _buttonHeight), "End Timed Event"))
		{
			// Uses the same name the timed-event buttons start, so either start can be ended here.
			FlurryAnalytics.Instance().EndTimedEvent("TEST_EVENT_TIMED_" + Application.platform);
		}
		
		if (GUI.Button(new Rect(30 + 2 * _buttonWidth ,               200, _buttonWidth, _buttonHeight), "End Timed Event\n(With params)"))
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("end_key0", "end_val0");
			parameters.Add("end_key1", "end_val1");
			parameters.Add("end_key2", "end_val2");
			FlurryAnalytics.Instance().EndTimedEvent("TEST_EVENT_TIMED_" + Application.platform, parameters);
		}
		
	}
	
	void Update () {
		// On Android the back key arrives as Escape, so back also quits.
		if (Input.GetKeyDown (KeyCode.Escape)) { 
			Application.Quit(); 
		}
	}
}
