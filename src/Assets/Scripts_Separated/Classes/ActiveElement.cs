using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// This class is just used to determine active objects/scripts
	/// </summary>
	public class ActiveElement : MonoBehaviour
	{
	}
}
