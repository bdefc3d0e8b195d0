// Stand-in for the Flurry Analytics plug-in (not the real one): each call prints one line with the event and its
// parameters; a timed event's end also prints its length in seconds of game time.
using System.Collections.Generic;
using UnityEngine;

public class FlurryAnalytics
{
	static FlurryAnalytics instancia;
	readonly Dictionary<string, float> inicios = new Dictionary<string, float>();

	public static FlurryAnalytics Instance()
	{
		if (instancia == null) instancia = new FlurryAnalytics();
		return instancia;
	}

	public void LogEvent(string eventName)
	{
		Debug.Log("Flurry event " + eventName);
	}

	public void LogEvent(string eventName, string[] parameters, bool timed)
	{
		Debug.Log("Flurry event " + eventName + " {" + string.Join(", ", parameters) + "}" + (timed ? " timed" : ""));
	}

	public void LogEvent(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		Debug.Log("Flurry event " + eventName + Parametros(parameters) + (timed ? " timed" : ""));
	}

	public void LogTimedEvent(string eventName)
	{
		LogTimedEvent(eventName, null);
	}

	public void LogTimedEvent(string eventName, Dictionary<string, string> parameters)
	{
		inicios[eventName] = Time.time;
		Debug.Log("Flurry timed event " + eventName + Parametros(parameters) + " started");
	}

	public void EndTimedEvent(string eventName)
	{
		EndTimedEvent(eventName, null);
	}

	public void EndTimedEvent(string eventName, Dictionary<string, string> parameters)
	{
		if (inicios.TryGetValue(eventName, out float inicio))
		{
			inicios.Remove(eventName);
			Debug.Log("Flurry timed event " + eventName + Parametros(parameters) + " ended after " + (Time.time - inicio).ToString("0.00") + " s");
		}
		else
		{
			Debug.Log("Flurry timed event " + eventName + Parametros(parameters) + " ended, never started");
		}
	}

	static string Parametros(Dictionary<string, string> parameters)
	{
		if (parameters == null) return "";
		List<string> pares = new List<string>();
		foreach (KeyValuePair<string, string> p in parameters) pares.Add(p.Key + ":" + p.Value);
		return " {" + string.Join(", ", pares) + "}";
	}
}
