using UnityEngine;

public class AppearingBanner : SingletonMonoBehaviour<AppearingBanner>
{
	public void StopBanner()
	{
		Animation bannerAnimation = GetComponent<Animation>();
		if (bannerAnimation != null)
		{
			bannerAnimation.Stop();
		}
		Widget.SetEnabledBranchAll(transform, false);
	}
}
