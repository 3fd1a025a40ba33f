// Stand-in for 2D Toolkit's base sprite: keeps the collection, sprite id, colour and scale; draws nothing.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	tk2dSpriteCollectionData f_collection;
	int f_spriteId;

	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	// A sprite given no collection gets a blank one on its own GameObject when first asked.
	protected tk2dSpriteCollectionData collectionInst
	{
		get
		{
			if (f_collection == null) f_collection = gameObject.AddComponent<tk2dSpriteCollectionData>();
			return f_collection;
		}
		set { f_collection = value; }
	}

	public tk2dSpriteCollectionData Collection { get { return collectionInst; } set { collectionInst = value; } }

	public int spriteId
	{
		get { return f_spriteId; }
		set { if (value >= 0 && value < collectionInst.spriteDefinitions.Length) f_spriteId = value; }
	}

	public tk2dSpriteDefinition CurrentSprite { get { return GetCurrentSpriteDef(); } }

	public tk2dSpriteDefinition GetCurrentSpriteDef() { return collectionInst.spriteDefinitions[f_spriteId]; }

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }

	public bool SetSprite(string spriteName)
	{
		spriteId = collectionInst.GetSpriteIdByName(spriteName);
		return true;
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		if (newCollection != null) collectionInst = newCollection;
		spriteId = newSpriteId;
	}

	public bool SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		if (newCollection != null) collectionInst = newCollection;
		return SetSprite(spriteName);
	}

	// Gives the sprite a box collider unless it already has a collider.
	public virtual void CreateCollider()
	{
		if (GetComponent<Collider>() == null) gameObject.AddComponent<BoxCollider>();
	}
}
