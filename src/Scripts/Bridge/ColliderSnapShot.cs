using UnityEngine;

namespace BridgeConstructor
{
	public class ColliderSnapShot
	{
		private readonly Collider[] _colliders;
		private readonly bool[] _enabled;

		public bool IsSaved { get; private set; }

		public ColliderSnapShot(Collider[] colliders)
		{
			_colliders = colliders;
			_enabled = new bool[colliders.Length];
		}

		public void SaveColliders()
		{
			for (int i = 0; i < _colliders.Length; i++)
			{
				if (_colliders[i])
				{
					_enabled[i] = _colliders[i].enabled;
					_colliders[i].enabled = false;
				}
			}
			IsSaved = true;
		}

		public void RestoreColliders()
		{
			for (int i = 0; i < _colliders.Length; i++)
			{
				if (_colliders[i])
				{
					_colliders[i].enabled = _enabled[i];
				}
			}
			IsSaved = false;
		}
	}
}
