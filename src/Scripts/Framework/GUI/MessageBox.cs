using UnityEngine;

public class MessageBox : MonoBehaviour
{
	public tk2dTextMesh textMesh;

	public string text
	{
		set
		{
			textMesh.text = value.Replace("|", "\n\n");
			textMesh.Commit();
		}
	}
}
