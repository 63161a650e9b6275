public abstract class Tooltip<T> : SingletonMonoBehaviour<Tooltip<T>>
{
	public void Reset()
	{
		Widget.SetEnabledBranch(transform, Widget.ComponentMask.Renderer, false);
	}
}
