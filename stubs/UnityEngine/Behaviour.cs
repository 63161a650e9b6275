// Stand-in of the Unity engine: Behaviour.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb == null) return;
				if (value) { if (mb._awoken) Lifecycle.Wake(mb); }
				else Lifecycle.Disable(mb);
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && !_destroyed && _gameObject.activeInHierarchy; } }
	}
}
