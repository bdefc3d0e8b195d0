// Stand-in for the MobileNative plug-in (native dialogs and sharing; not the real one). The app's identity comes
// from the settings PIGMENTS_BUNDLE_ID, PIGMENTS_APP_NAME and PIGMENTS_APP_VERSION (default: the game's
// assembly version); the store's version from PIGMENTS_STORE_VERSION (unset: the same as the app's). Dialogs and shares print.
using System;
using System.Reflection;
using UnityEngine;

public static class MobileNative
{
	internal static Action[] alertaAberto;

	static string Ajuste(string nome, string padrao)
	{
		string valor = Environment.GetEnvironmentVariable(nome);
		return string.IsNullOrEmpty(valor) ? padrao : valor;
	}

	public static string appBundleID { get { return Ajuste("PIGMENTS_BUNDLE_ID", "com.dorvilin.pigments"); } }
	public static string appName { get { return Ajuste("PIGMENTS_APP_NAME", "Pigments"); } }
	public static string appVersion
	{
		get
		{
			Version v = Assembly.Load(new AssemblyName("Assembly-CSharp")).GetName().Version;
			return Ajuste("PIGMENTS_APP_VERSION", v.ToString(3));
		}
	}

	// True when the store has no newer version: its version equals the app's.
	public static bool UpgradeTest(string title, string message, string yes, string skip, string later, string appId)
	{
		return Ajuste("PIGMENTS_STORE_VERSION", appVersion) == appVersion;
	}

	public static void Alert(string title, string message, string button1, Action callback1, string button2, Action callback2, string button3, Action callback3)
	{
		alertaAberto = new Action[] { callback1, callback2, callback3 };
		Debug.Log("Alert: " + title + " " + message + " [1: " + button1 + "] [2: " + button2 + "] [3: " + button3 + "]");
	}

	public static void ShareScreenshot(string message)
	{
		Debug.Log("Share screenshot: " + message.Replace("\n", " "));
	}

	public static void ShareMessage(string message)
	{
		Debug.Log("Share message: " + message.Replace("\n", " "));
	}
}
