/*
 * Loads a shape prefab from Resources by numeric id. The icon is the sprite on the prefab root's
 * SpriteRenderer, and the current shape follows the character id that GameData stores.
 */
using UnityEngine;

/// <summary>
/// The characters' prefabs, prefabs/shapes/ID.
/// </summary>
public class Shapes
{
	private static Shapes instance = new Shapes();

	public static Shapes GetInstance()
	{
		return instance;
	}

	public Sprite GetIconSpriteOfShape(int id, bool paid)
	{
		return Resources.Load<GameObject>("prefabs/shapes/" + id).GetComponent<SpriteRenderer>().sprite;
	}

	public GameObject GetCurrentShape()
	{
		return Resources.Load<GameObject>("prefabs/shapes/" + GameData.GetInstance().GetCurrentCharacterID());
	}
}
