// Stand-in for 2D Toolkit's tk2dTextMesh (text label). No mesh is built: the label keeps what it is given.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public int maxChars;

	/// <summary>Number of times the properties were committed to the (not built) mesh.</summary>
	public int commitCount;

	public void Commit()
	{
		commitCount++;
	}
}
