// Stand-in for the Facebook SDK wrapper that posts a photo with a message. Nothing is sent: each request is logged and
// kept in postRequests; it is answered from FacebookAuthorizerController: posted only when that exists, is not disabled
// and the player is logged in, else onFail (no login).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FacebookController
{
	public static readonly List<string> postRequests = new List<string>();

	public static void PostImage(byte[] jpeg, string message, Action<string, object> callback, Action onFail)
	{
		postRequests.Add(message);
		var authorizer = SingletonMonoBehaviour<FacebookAuthorizerController>.Instance;
		if (authorizer == null || authorizer.disabled || !authorizer.isLoggedIn)
		{
			Debug.Log("Facebook: image post not sent, the player is not logged in");
			onFail();
			return;
		}
		Debug.Log("Facebook: image posted: " + message);
		callback(null, "post" + postRequests.Count);
	}
}
