public static class DeviceInput
{
	public static bool IsPlatformWithTouchInput()
	{
		return GameInputController.IsPlatformWithTouchInput();
	}

	public static bool IsUsingPen()
	{
		return Ingame.IsUsingPen();
	}
}
