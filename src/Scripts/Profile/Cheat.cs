using UnityEngine;

namespace TordeRel
{
	// developer switches; all cheats are off in this build
	[AddComponentMenu("TordeRel/Cheat")]
	public class Cheat : SingletonMonoBehaviour<Cheat>
	{
		public bool isGuiVisible {
			get { return false; }
		}

		public bool unlockAllLevels {
			get { return false; }
		}

		public bool unlockJuggernaut {
			get { return false; }
		}

		public bool unlockDlc1 {
			get { return false; }
		}

		// the tutorials and messages are shown
		public bool showTutorials {
			get { return true; }
		}
	}
}
