/*
 * Button that requires a BoxCollider; its empty feedback override shows no visual change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(BoxCollider))]
public class OpenUnlockCodeGuiButton : Button
{
	protected override void SetVisualFeedback(Feedback feedback)
	{
	}
}
