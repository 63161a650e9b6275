public class LevelBanner : SingletonMonoBehaviour<LevelBanner>
{
	public void ShowInDemoVersion()
	{
		if (SingletonMonoBehaviour<TordeRelApplication>.DoesInstanceExist() && BridgeConstructorApplication.Instance.isDemoOrTrialVersion)
		{
			Widget.SetEnabledBranchAll(transform, true);
		}
	}
}
