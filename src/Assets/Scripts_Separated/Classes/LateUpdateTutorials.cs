/*
 * Runs a fixed, ordered list of one-time tutorial checks for the current level. CheckTutorials
 * walks the list and tests CanShowTutorial again before each entry, so it stops once the game
 * leaves edit state or a message is showing, which a message shown by an earlier check in the same
 * pass can cause. Each check tests a seen-flag, then a level condition, and on a match shows its
 * message box and sets the flag, so each message comes up only once. The flag lives on the player
 * profile, or, for the juggernaut and crazy-level messages, on the level profile passed in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel
{
	internal static class LateUpdateTutorials
	{
		/// <summary>
		/// List order is priority order. Most entries ignore the level profile and call checks that
		/// read global singletons instead.
		/// </summary>
		static List<Action<LevelProfile>> tutorials = new List<Action<LevelProfile>>();
		
		static LateUpdateTutorials()
		{
			tutorials = new List<Action<LevelProfile>>(new Action<LevelProfile>[]
			    {
					levelProfile => CheckJuggernautMessageCondition(levelProfile),
					levelProfile => CheckFineGridMessageCondition(),
					levelProfile => CheckFineGridMessage2Condition(),
					levelProfile => CheckSlopeMessageCondition(),
					levelProfile => CheckCheckpointMessageCondition(),
					levelProfile => CheckWinterworldSlopeMessageCondition(),
					levelProfile => CheckWinterworldCheckpointMessageCondition(),
					levelProfile => CheckEasterworldSlopeMessageCondition(),
					levelProfile => CheckEasterworldCheckpointMessageCondition(),
					levelProfile => CheckEasterworldFlowerJointMessageCondition(),
					levelProfile => CheckHalloweenworldSlopeMessageCondition(),
					levelProfile => CheckHalloweenworldCheckpointMessageCondition(),
					levelProfile => CheckHalloweenworldFlowerJointMessageCondition(),
					levelProfile => CheckHintMessageCondition(),
					levelProfile => CheckCrazyLevelMessageCondition(levelProfile),
			    });
		}
		
		private static bool CanShowTutorial()
		{
			return EntryScene.IsRunningFromEntryScene() && !Ingame.Instance.IsShowingMessage() && Ingame.Instance.IsInEditState();
		}
		
		internal static void CheckTutorials(LevelProfile levelProfile)
		{
			foreach (var checkTutorial in tutorials)
			{
				if (!CanShowTutorial())
				{
					return;
				}
				
				checkTutorial(levelProfile);
			}
		}
		
		/// <summary>
		/// Uses the flag on the given level profile, not the player profile, and asks Dlc1 whether
		/// the juggernaut is enabled for the current region and level.
		/// </summary>
		private static void CheckJuggernautMessageCondition(LevelProfile levelProfile)
		{
			if (!levelProfile.hasPassedJuggernautTutorial)
			{
				bool isJuggernautEnabledInLevel = Dlc1.Instance.IsJuggernautEnabledInLevel(
					RegionLoader.Instance.currentRegion, LevelLoader.Instance.currentLevel);
				
				if (isJuggernautEnabledInLevel)
				{
					Ingame.Instance.ShowJuggernautMessageBox();
					levelProfile.hasPassedJuggernautTutorial = true;
				}
			}
		}

		private static void CheckFineGridMessageCondition()
		{
			if (!PlayerProfile.Instance.IsFineGridTutorialPassed)
			{
				int regionNumber = RegionLoader.Instance.currentRegion;
				int levelNumber = LevelLoader.Instance.currentLevel;
				int globalLevelNumber = RegionLoader.GetGlobalLevelIndex(regionNumber, levelNumber);
				// Regular case: the global index is at or after that of region 1, level 1, and the
				// current region is not part of Winterworld, Easterworld or Halloweenworld.
				bool isShowingTutorialInNormalLevel =
								globalLevelNumber >= RegionLoader.GetGlobalLevelIndex(1, 1)
							 && !Winterworld.Instance.IsCurrentRegionOfWorld()
							 && !Easterworld.Instance.IsCurrentRegionOfWorld()
							 && !Halloweenworld.Instance.IsCurrentRegionOfWorld();
				
				// Train case: the current region belongs to Dlc2Trains and the global index is not
				// before that of region 10, level 1. Either case shows the message.
				bool isShowingTutorialInTrainLevel =
					Dlc2Trains.Instance.IsCurrentRegionOfDlc2Trains()
					&& !(globalLevelNumber < RegionLoader.GetGlobalLevelIndex(10, 1));
				
				if (isShowingTutorialInNormalLevel || isShowingTutorialInTrainLevel)
				{
					ShowFineGridMessageBoxAndNotifyTutorialPassed();
				}
			}
		}
		
		/// <summary>
		/// Internal, so other code can show the fine-grid message directly; it still sets the flag,
		/// which keeps CheckFineGridMessageCondition from showing it again.
		/// </summary>
		internal static void ShowFineGridMessageBoxAndNotifyTutorialPassed()
		{
			Ingame.Instance.ShowFineGridMessageBox();
			PlayerProfile.Instance.IsFineGridTutorialPassed = true;
		}

		private static void CheckFineGridMessage2Condition()
		{
			if (!PlayerProfile.Instance.IsFineGridTutorial2Passed)
			{
				int regionNumber = RegionLoader.Instance.currentRegion;
				int levelNumber = LevelLoader.Instance.currentLevel;
				const int gameMechanicsLevelNumber = 1;
				
				// Only level 1 of regions 8, 9 and 13, the same regions the world-specific slope
				// checks use.
				if (regionNumber == 8 || regionNumber == 9 || regionNumber == 13)
				{
					if (levelNumber == gameMechanicsLevelNumber)
					{
						ShowFineGridMessageBox2AndNotifyTutorialPassed();
					}
				}
			}
		}
		
		internal static void ShowFineGridMessageBox2AndNotifyTutorialPassed()
		{
			Ingame.Instance.ShowFineGridMessageBox2();
			PlayerProfile.Instance.IsFineGridTutorial2Passed = true;
		}

		private static void CheckSlopeMessageCondition()
		{
			if (!PlayerProfile.Instance.IsSlopeTutorialPassed)
			{
				const int checkingRegionNumber = 5;
				const int checkingLevelNumber = 0;
				int regionNumber = RegionLoader.Instance.currentRegion;
				int levelNumber = LevelLoader.Instance.currentLevel;

				// Compared through global indexes, so the message fires only on the level whose
				// index equals that of region 5, level 0.
				if (RegionLoader.GetGlobalLevelIndex(regionNumber, levelNumber) == RegionLoader.GetGlobalLevelIndex(checkingRegionNumber, checkingLevelNumber))
				{
					Ingame.Instance.ShowSlopeMessageBox();
					PlayerProfile.Instance.IsSlopeTutorialPassed = true;
				}
			}
		}
		
		private static void CheckWinterworldSlopeMessageCondition()
		{
			if (!PlayerProfile.Instance.HasSeenWinterworldSlopeMessage)
			{
				// Same pattern as CheckSlopeMessageCondition, but for region 8, level 0 and with
				// its own seen-flag, so the general slope flag does not suppress it.
				const int checkingRegionNumber = 8;
				const int checkingLevelNumber = 0;
				int regionNumber = RegionLoader.Instance.currentRegion;
				int levelNumber = LevelLoader.Instance.currentLevel;

				if (RegionLoader.GetGlobalLevelIndex(regionNumber, levelNumber) == RegionLoader.GetGlobalLevelIndex(checkingRegionNumber, checkingLevelNumber))
				{
					Ingame.Instance.ShowWinterworldSlopeMessageBox();
					PlayerProfile.Instance.HasSeenWinterworldSlopeMessage = true;
				}
			}
		}
		
		private static void CheckEasterworldSlopeMessageCondition()
		{
			if (!PlayerProfile.Instance.HasSeenEasterworldSlopeMessage)
			{
				const int checkingRegionNumber = 9;
				const int checkingLevelNumber = 0;
				int regionNumber = RegionLoader.Instance.currentRegion;
				int levelNumber = LevelLoader.Instance.currentLevel;

				if (RegionLoader.GetGlobalLevelIndex(regionNumber, levelNumber) == RegionLoader.GetGlobalLevelIndex(checkingRegionNumber, checkingLevelNumber))
				{
					Ingame.Instance.ShowEasterworldSlopeMessageBox();
					PlayerProfile.Instance.HasSeenEasterworldSlopeMessage = true;
				}
			}
		}
		
		private static void CheckHalloweenworldSlopeMessageCondition()
		{
			if (!PlayerProfile.Instance.HasSeenHalloweenworldSlopeMessage)
			{
				const int checkingRegionNumber = 13;
				const int checkingLevelNumber = 0;
				int regionNumber = RegionLoader.Instance.currentRegion;
				int levelNumber = LevelLoader.Instance.currentLevel;

				if (RegionLoader.GetGlobalLevelIndex(regionNumber, levelNumber) == RegionLoader.GetGlobalLevelIndex(checkingRegionNumber, checkingLevelNumber))
				{
					Ingame.Instance.ShowHalloweenworldSlopeMessageBox();
					PlayerProfile.Instance.HasSeenHalloweenworldSlopeMessage = true;
				}
			}
		}

		private static void CheckCheckpointMessageCondition()
		{
			if (!PlayerProfile.Instance.IsCheckpointTutorialPassed)
			{
				// More than one checkpoint, outside the three themed worlds. Each themed variant
				// below uses the same count test inside its own world, with its own flag.
				if (BridgeController.Instance.GetCheckpointCount() > 1
					&& !Winterworld.Instance.IsCurrentRegionOfWorld()
					&& !Easterworld.Instance.IsCurrentRegionOfWorld()
					&& !Halloweenworld.Instance.IsCurrentRegionOfWorld())
				{
					Ingame.Instance.ShowCheckpointMessageBox();
					PlayerProfile.Instance.IsCheckpointTutorialPassed = true;
				}
			}
		}

		private static void CheckWinterworldCheckpointMessageCondition()
		{
			if (!PlayerProfile.Instance.HasSeenWinterworldCheckpointMessage)
			{
				if (BridgeController.Instance.GetCheckpointCount() > 1
					&& Winterworld.Instance.IsCurrentRegionOfWorld())
				{
					Ingame.Instance.ShowWinterworldCheckpointMessageBox();
					PlayerProfile.Instance.HasSeenWinterworldCheckpointMessage = true;
				}
			}
		}

		private static void CheckEasterworldCheckpointMessageCondition()
		{
			if (!PlayerProfile.Instance.HasSeenEasterworldCheckpointMessage)
			{
				if (BridgeController.Instance.GetCheckpointCount() > 1
					&& Easterworld.Instance.IsCurrentRegionOfWorld())
				{
					Ingame.Instance.ShowEasterworldCheckpointMessageBox();
					PlayerProfile.Instance.HasSeenEasterworldCheckpointMessage = true;
				}
			}
		}
		
		private static void CheckEasterworldFlowerJointMessageCondition()
		{
			if (!PlayerProfile.Instance.HasSeenEasterworldFlowerJointMessage)
			{
				if (IsEasterworldFlowerJointTutorialLevel())
				{
					Ingame.Instance.ShowEasterworldFlowerJointMessageBox();
					PlayerProfile.Instance.HasSeenEasterworldFlowerJointMessage = true;
				}
			}
		}
		
		public static bool IsEasterworldFlowerJointTutorialLevel()
		{
			// Matches only region 9, level 2.
			return RegionLoader.Instance.currentRegion == 9 && LevelLoader.Instance.currentLevel == 2;
		}

		private static void CheckHalloweenworldCheckpointMessageCondition()
		{
			if (!PlayerProfile.Instance.HasSeenHalloweenworldCheckpointMessage)
			{
				if (BridgeController.Instance.GetCheckpointCount() > 1
					&& Halloweenworld.Instance.IsCurrentRegionOfWorld())
				{
					Ingame.Instance.ShowHalloweenworldCheckpointMessageBox();
					PlayerProfile.Instance.HasSeenHalloweenworldCheckpointMessage = true;
				}
			}
		}
		
		private static void CheckHalloweenworldFlowerJointMessageCondition()
		{
			if (!PlayerProfile.Instance.HasSeenHalloweenworldFlowerJointMessage)
			{
				if (IsHalloweenworldFlowerJointTutorialLevel())
				{
					Ingame.Instance.ShowHalloweenworldFlowerJointMessageBox();
					PlayerProfile.Instance.HasSeenHalloweenworldFlowerJointMessage = true;
				}
			}
		}
		
		public static bool IsHalloweenworldFlowerJointTutorialLevel()
		{
			// Always false, so CheckHalloweenworldFlowerJointMessageCondition never shows its
			// message.
			return false; // No such level in Halloweenworld
		}

		private static void CheckHintMessageCondition()
		{
			// The hint tutorial is skipped entirely unless coin purchases are enabled or this is a
			// demo build.
			if (!InAppStoreManager.inAppCoinPurchasesEnabled && !TordeRelApplication.Instance.isDemoVersion)
			{
				return;
			}
			
			// Also waits for NotifyBridgeBroken. Nothing in this class resets that flag, so one
			// break counts for every later call.
			if (!PlayerProfile.Instance.IsHintTutorialPassed && hasBridgeBroken)
			{
				int regionNumber = RegionLoader.Instance.currentRegion;
				int levelNumber = LevelLoader.Instance.currentLevel;
				
				// Only from the level whose global index equals that of region 0, level 3, onward.
				if (RegionLoader.GetGlobalLevelIndex(regionNumber, levelNumber) >= RegionLoader.GetGlobalLevelIndex(0, 3))
				{
					ShowHintMessageBoxAndNotifyTutorialPassed();
				}
			}
		}
		
		/// <summary>
		/// Like the fine-grid helper, it is internal and sets IsHintTutorialPassed, so the check
		/// above will not show the hint again.
		/// </summary>
		internal static void ShowHintMessageBoxAndNotifyTutorialPassed()
		{
			Ingame.Instance.ShowHintMessageBox();
			PlayerProfile.Instance.IsHintTutorialPassed = true;
		}
		
		internal static void NotifyBridgeBroken()
		{
			hasBridgeBroken = true;
		}
		
		private static bool hasBridgeBroken = false;

		private static void CheckCrazyLevelMessageCondition(LevelProfile levelProfile)
		{
			if (!levelProfile.hasPassedCrazyLevelTutorial)
			{
				// Decided only by LevelController's isCrazyLevel; like the juggernaut check, it
				// stores its flag on the level profile.
				bool shouldDisplayTutorial = LevelController.Instance.isCrazyLevel;
				if (shouldDisplayTutorial)
				{
					Ingame.Instance.ShowCrazyLevelMessageBox();
					levelProfile.hasPassedCrazyLevelTutorial = true;
				}
			}
		}

	}
}
