public class AssetManager : MonoSingleton<AssetManager>
{
	public tk2dSpriteCollectionData m_flagSpriteCollection;
	public tk2dSpriteCollectionData m_uiSpriteCollection;

	public tk2dSpriteCollectionData GetFlagSpriteCollection()
	{
		return m_flagSpriteCollection;
	}

	/// <summary>
	/// Puts the sprite back on the UI collection, keeping its sprite name.
	/// </summary>
	public void ResetUISprite(tk2dBaseSprite sprite)
	{
		sprite.SetSprite(m_uiSpriteCollection, sprite.spriteName);
	}
}
