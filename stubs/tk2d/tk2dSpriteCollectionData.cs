// Stand-in for 2D Toolkit's tk2dSpriteCollectionData (a sprite atlas). There is no atlas: the collection is its table of
// sprite names, and a name asked for that is not in it yet is added to it.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id < 0)
		{
			id = spriteNames.Count;
			spriteNames.Add(name);
		}
		return id;
	}
}
