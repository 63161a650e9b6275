// Stand-in of the Unity engine: StaticBatchingUtility (batching is a drawing matter: nothing to do).
namespace UnityEngine
{
	public sealed class StaticBatchingUtility
	{
		public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
	}
}
