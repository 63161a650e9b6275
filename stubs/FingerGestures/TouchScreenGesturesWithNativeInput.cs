// Stand-in for FingerGestures' touch-screen recogniser with the native (pen) input add-on; there is no native input here.
namespace OldFingerGestures
{
	public class TouchScreenGesturesWithNativeInput : FingerGestures
	{
		public bool useNativeInput;
	}
}
