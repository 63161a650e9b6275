using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

[Serializable]
public class PersistentProfile
{
	public enum World { Default, DLC1 }

	public World currentWorld = World.Default;
	public int ingameCredits;
	public HashSet<string> flags = new HashSet<string>();
	public LevelProfile[] levelProfiles = new LevelProfile[RegionLoader.regionCount * LevelLoader.levelCount];

	// one entry a line: "world <World>", "credits <n>", "flag <name>",
	// "level <global level index> <vehicle> <high score> <free build mode> <juggernaut tutorial> <crazy level tutorial>"
	public byte[] ToBytes()
	{
		var text = new StringBuilder();
		text.AppendLine("world " + currentWorld);
		text.AppendLine("credits " + ingameCredits.ToString(CultureInfo.InvariantCulture));
		foreach (string flag in flags) {
			text.AppendLine("flag " + flag);
		}
		for (int i = 0; i < levelProfiles.Length; ++i) {
			LevelProfile level = levelProfiles[i];
			if (level == null) {
				continue;
			}
			int freeBuildModeUnlocked = 0;
			level.freeBuildModeUnlocked.Get(ref freeBuildModeUnlocked);
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "level {0} {1} {2} {3} {4} {5}",
				i, (int)level.vehiclePassedID, level.highScore, freeBuildModeUnlocked,
				level.hasPassedJuggernautTutorial ? 1 : 0, level.hasPassedCrazyLevelTutorial ? 1 : 0));
		}
		return Encoding.UTF8.GetBytes(text.ToString());
	}

	public static PersistentProfile FromBytes(byte[] bytes)
	{
		var profile = new PersistentProfile();
		foreach (string line in Encoding.UTF8.GetString(bytes).Split('\n')) {
			string[] cells = line.Trim().Split(' ');
			switch (cells[0]) {
			case "world":
				profile.currentWorld = (World)Enum.Parse(typeof(World), cells[1]);
				break;
			case "credits":
				profile.ingameCredits = _ParseInt(cells[1]);
				break;
			case "flag":
				profile.flags.Add(cells[1]);
				break;
			case "level":
				var level = new LevelProfile();
				level.vehiclePassedID = (VehicleId)_ParseInt(cells[2]);
				level.highScore = _ParseInt(cells[3]);
				level.freeBuildModeUnlocked.Set(_ParseInt(cells[4]));
				level.hasPassedJuggernautTutorial = cells[5] == "1";
				level.hasPassedCrazyLevelTutorial = cells[6] == "1";
				profile.levelProfiles[_ParseInt(cells[1])] = level;
				break;
			}
		}
		return profile;
	}

	private static int _ParseInt(string text)
	{
		return int.Parse(text, CultureInfo.InvariantCulture);
	}
}
