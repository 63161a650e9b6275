/// <summary>
/// Unlocks all levels in the player profile when the config entry UnlockAllLevels is true; it never
/// relocks them.
/// </summary>
public class BridgeGameCfgFile : GameCfgFile
{
	public BridgeGameCfgFile()
	{
	}

	protected override void _ReadGameSpecificEntries()
	{
		bool enabled = false;
		if (Cfg.Get("UnlockAllLevels", ref enabled) && enabled)
		{
			SingletonMonoBehaviour<PlayerProfile>.Instance.allLevelsUnlocked = true;
		}
	}
}
