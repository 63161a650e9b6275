// Stand-in of the Unity engine: HideInInspector attribute.
using System;

namespace UnityEngine
{
	public sealed class HideInInspector : Attribute
	{
	}
}
