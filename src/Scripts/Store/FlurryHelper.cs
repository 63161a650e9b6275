using System.Collections.Generic;

/// <summary>
/// Names the game's analytics events.
/// </summary>
public static class FlurryHelper
{
	public static void LogButtonPressed(string buttonId)
	{
		var parameters = new Dictionary<string, string>();
		parameters.Add("button", buttonId);
		Flurry.LogEvent("ButtonPressed", parameters);
	}

	public static void LogFacebookEvent(string location, string result)
	{
		var parameters = new Dictionary<string, string>();
		parameters.Add("location", location);
		parameters.Add("result", result);
		Flurry.LogEvent("Facebook", parameters);
	}
}
