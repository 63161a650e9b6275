using UnityEngine;

public static class Device
{
	private const float _centimetersPerInch = 2.54f;
	private const float _minTabletDiagonalInches = 7f;

	public static bool supportsSizesInCentimeters
	{
		get { return Screen.dpi > 0f; }
	}

	public static float widthInCentimeters
	{
		get { return Screen.width / Screen.dpi * _centimetersPerInch; }
	}

	public static bool IsTablet()
	{
		if (!supportsSizesInCentimeters) return false;
		float widthInches = Screen.width / Screen.dpi;
		float heightInches = Screen.height / Screen.dpi;
		return Mathf.Sqrt(widthInches * widthInches + heightInches * heightInches) >= _minTabletDiagonalInches;
	}
}
