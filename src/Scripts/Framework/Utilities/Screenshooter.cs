using UnityEngine;

public class Screenshooter : SingletonMonoBehaviour<Screenshooter>
{
	public static void TakeScreenshot(Camera cam, Vector2 size, RenderTexture target)
	{
		RenderTexture previousTarget = cam.targetTexture;
		cam.targetTexture = target;
		cam.Render();
		cam.targetTexture = previousTarget;
	}

	public static byte[] GetRenderTextureAsPNG(Vector2 size, RenderTexture rt)
	{
		Texture2D texture = _ReadPixels(size, rt);
		byte[] data = texture.EncodeToPNG();
		Destroy(texture);
		return data;
	}

	public byte[] GetRenderTextureAsJPEG(Vector2 size, RenderTexture rt, int quality)
	{
		Texture2D texture = _ReadPixels(size, rt);
		byte[] data = texture.EncodeToJPG(quality);
		Destroy(texture);
		return data;
	}

	private static Texture2D _ReadPixels(Vector2 size, RenderTexture rt)
	{
		RenderTexture previous = RenderTexture.active;
		RenderTexture.active = rt;
		Texture2D texture = new Texture2D((int)size.x, (int)size.y, TextureFormat.ARGB32, false);
		texture.ReadPixels(new Rect(0, 0, size.x, size.y), 0, 0);
		texture.Apply();
		RenderTexture.active = previous;
		return texture;
	}
}
