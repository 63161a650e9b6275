using UnityEngine;

public class EntryScene : MonoBehaviour
{
	private static bool _isRunningFromEntryScene;

	void Awake()
	{
		_isRunningFromEntryScene = true;
	}

	public static bool IsRunningFromEntryScene()
	{
		return _isRunningFromEntryScene;
	}
}
