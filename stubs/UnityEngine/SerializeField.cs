// Stand-in of the Unity engine: SerializeField attribute.
using System;

namespace UnityEngine
{
	public sealed class SerializeField : Attribute
	{
	}
}
