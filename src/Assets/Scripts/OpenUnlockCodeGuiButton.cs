using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(BoxCollider))]
public class OpenUnlockCodeGuiButton : Button
{
	protected override void SetVisualFeedback(Feedback feedback)
	{
	}
}
