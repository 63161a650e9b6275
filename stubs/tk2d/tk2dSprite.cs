// Stand-in for 2D Toolkit's tk2dSprite (a sprite of a sprite collection). Nothing is drawn: the sprite keeps its id and looks.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public int GetSpriteIdByName(string name)
	{
		if (Collection == null)
		{
			Collection = gameObject.AddComponent<tk2dSpriteCollectionData>();
		}
		return Collection.GetSpriteIdByName(name);
	}

	public void SwitchCollectionAndSprite(tk2dSpriteCollectionData collection, int newSpriteId)
	{
		Collection = collection;
		spriteId = newSpriteId;
	}
}
