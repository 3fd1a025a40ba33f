// Stand-in for 2D Toolkit's sprite collection: the art is not shipped, so a name it lacks is added as a blank definition when first named.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = { new tk2dSpriteDefinition() };

	public int GetSpriteIdByName(string name)
	{
		int id = Array.FindIndex(spriteDefinitions, d => d.name == name);
		if (id >= 0) return id;
		id = spriteDefinitions.Length;
		Array.Resize(ref spriteDefinitions, id + 1);
		spriteDefinitions[id] = new tk2dSpriteDefinition { name = name };
		return id;
	}
}
