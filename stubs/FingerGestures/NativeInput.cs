// Stand-in for the native pen input plugin: this machine has no pen.
public static class NativeInput
{
	public static bool IsPenDown()
	{
		return false;
	}
}
