using System.IO;
using UnityEngine;

public abstract class GameCfgFile
{
	public const string fileName = "game.cfg";

	protected GameCfgFile()
	{
		Cfg.Read(Path.Combine(Application.persistentDataPath, fileName));
		_ReadGameSpecificEntries();
	}

	protected abstract void _ReadGameSpecificEntries();
}
