/*
 * Opens another scene after repeated presses: each press restarts a five-second window, and
 * reaching five presses inside it stores the current scene name in ServiceCodeHandling and loads
 * the serialized scene.
 */
using TordeRel;
using TordeRel.UnlockCode;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpenUnlockCodeGuiButtonHandler : ButtonHandler
{
	int count;
	[SerializeField] string sceneName;
	float lastButtonPressTime;
	int requiredCount = 5;
	float pressTimeFrameSeconds = 5f;

	void Update()
	{
		// Unscaled clock, so a zero time scale doesn't stall the reset.
		if (Time.realtimeSinceStartup - this.lastButtonPressTime > this.pressTimeFrameSeconds)
			this.count = 0;
	}

	public override void OnButtonPressed(Button button)
	{
		this.lastButtonPressTime = Time.realtimeSinceStartup;
		this.count++;
		if (this.count >= this.requiredCount)
		{
			this.count = 0;
			ServiceCodeHandling.sceneToLoadOnExit = SceneManager.GetActiveScene().name;
			SceneManager.LoadScene(this.sceneName);
		}
	}

	public override void OnButtonEntered(Button button)
	{
	}

	public override void OnButtonExited(Button button)
	{
	}
}
