namespace TordeRel.UnlockCode
{
	public static class ServiceCodeHandling
	{
		public static string sceneToLoadOnExit { get; set; }
	}
}
