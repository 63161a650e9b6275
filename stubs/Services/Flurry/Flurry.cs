// Stand-in for the Flurry analytics SDK: nothing is sent; each event is logged to the console and kept in loggedEvents.
// Like the SDK session, it works only while the Flurry object exists.
using System.Collections.Generic;
using UnityEngine;

public class Flurry : SingletonMonoBehaviour<Flurry>
{
	public List<string> loggedEvents = new List<string>();
	public List<string> openTimedEvents = new List<string>();

	public static void LogEvent(string eventId)
	{
		LogEvent(eventId, null, false);
	}

	public static void LogEvent(string eventId, Dictionary<string, string> parameters)
	{
		LogEvent(eventId, parameters, false);
	}

	public static void LogEvent(string eventId, Dictionary<string, string> parameters, bool timed)
	{
		if (!DoesInstanceExist()) return;
		string entry = eventId;
		if (parameters != null)
		{
			foreach (var parameter in parameters)
			{
				entry += " " + parameter.Key + "=" + parameter.Value;
			}
		}
		if (timed)
		{
			Instance.openTimedEvents.Add(eventId);
			entry += " (timed)";
		}
		_Record(entry);
	}

	public static void EndTimedEvent(string eventId)
	{
		if (!DoesInstanceExist() || !Instance.openTimedEvents.Remove(eventId)) return;
		_Record(eventId + " (ended)");
	}

	private static void _Record(string entry)
	{
		Instance.loggedEvents.Add(entry);
		Debug.Log("Flurry: " + entry);
	}
}
