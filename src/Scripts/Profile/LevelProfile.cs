using System;

[Serializable]
public class LevelProfile
{
	public VehicleId vehiclePassedID;
	public int highScore;
	public ProtectedInt freeBuildModeUnlocked;

	public bool hasPassedJuggernautTutorial { get; set; }
	public bool hasPassedCrazyLevelTutorial { get; set; }

	public bool IsClearedWithTrucks()
	{
		return vehiclePassedID >= VehicleId.Truck;
	}
}
