/*
 * Setters for a transform's z rotation, a sliced sprite's width and a sprite's uniform scale.
 */
using UnityEngine;

public static class UIUtils
{
	/// <summary>
	/// x and y rotation are reset to zero; only z is kept.
	/// </summary>
	public static void SetRotation(Transform trans, float degrees)
	{
		trans.localEulerAngles = new Vector3(0, 0, degrees);
	}

	public static void SetSlicedSpriteWidth(tk2dSlicedSprite sprite, float width)
	{
		// Copies the dimensions, changes only x and writes them back, so the height stays.
		Vector2 dimensions = sprite.dimensions;
		dimensions.x = width;
		sprite.dimensions = dimensions;
	}

	public static void SetScale(tk2dBaseSprite sprite, float scale)
	{
		sprite.transform.localScale = new Vector3(scale, scale, scale);
	}
}
