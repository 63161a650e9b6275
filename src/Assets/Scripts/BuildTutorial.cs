/*
 * Runs the build tutorial step: when the button handler starts the custom action "BuildTutorial",
 * it shows a pointing finger object and waits for the next link the player adds, then confirms the
 * tutorial step and hides the finger. The LinkAdded subscription is one-shot, removed in
 * OnLinkAdded or on destroy, and isInProgress is true only between those two events.
 */
using UnityEngine;

public class BuildTutorial : SingletonMonoBehaviour<BuildTutorial>
{
	
	public bool isInProgress
	{
		get;
		private set;
	}

	private TutorialButtonHandler tutorialButtonHandler;
	private GameObject buildTutorialFinger;
		
	protected override void Awake()
	{
		base.Awake();
		
		Transform buildTutorialFingerTransform = GameObject.Find("Entities").transform.FindChild("tutorial_build");
		if (buildTutorialFingerTransform == null)
		{
			// Without the finger object the handler subscription is skipped too, so the tutorial
			// cannot start in this scene.
			return;
		}
		buildTutorialFinger = buildTutorialFingerTransform.gameObject;
		buildTutorialFinger.SetActive(false);
		
		tutorialButtonHandler = this.GetComponent<TutorialButtonHandler>();
		tutorialButtonHandler.CustomActionStarted += OnCustomActionStarted;
	}
	
	protected override void OnDestroy()
	{
		if (tutorialButtonHandler != null)
		{
			tutorialButtonHandler.CustomActionStarted -= OnCustomActionStarted;
		}
		
		if (SingletonMonoBehaviour<BridgeController>.DoesInstanceExist())
		{
			BridgeController.Instance.LinkAdded -= OnLinkAdded;
		}
		base.OnDestroy();
	}
	
	void OnCustomActionStarted(string actionId)
	{
		if (actionId != "BuildTutorial")
		{
			return;
		}
		isInProgress = true;
		
		BridgeController.Instance.LinkAdded += OnLinkAdded;
		BridgeController.Instance.RestoreMaterialSelection();
		
		buildTutorialFinger.SetActive(true);
	}
	
	void OnLinkAdded()
	{
		if (SingletonMonoBehaviour<BridgeController>.DoesInstanceExist())
		{
			BridgeController.Instance.LinkAdded -= OnLinkAdded;
		}
		isInProgress = false;
		
		tutorialButtonHandler.ConfirmTutorialStep();
		buildTutorialFinger.SetActive(false);
	}
}
