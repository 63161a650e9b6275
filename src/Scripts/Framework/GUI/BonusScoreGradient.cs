using UnityEngine;

[RequireComponent(typeof(tk2dTextMesh))]
public class BonusScoreGradient : MonoBehaviour
{
	public Color truckColor = new Color(1f, 0.75f, 0.1f);
	public Color juggernautColor = new Color(0.9f, 0.2f, 0.1f);

	public void SetTruckGradient()
	{
		_SetColor(truckColor);
	}

	public void SetJuggernautGradient()
	{
		_SetColor(juggernautColor);
	}

	private void _SetColor(Color color)
	{
		tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
		textMesh.color = color;
		textMesh.Commit();
	}
}
