// Stand-in for the Facebook sign-in state of the Facebook SDK wrapper. The player is not logged in (a test may set
// isLoggedIn); disabled hides the game's Facebook button.
using UnityEngine;

public class FacebookAuthorizerController : SingletonMonoBehaviour<FacebookAuthorizerController>
{
	public bool disabled;
	public bool isLoggedIn;
}
