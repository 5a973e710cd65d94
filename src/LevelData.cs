/// <summary>
/// One story level's index, its kind and whether it is a mini boss.
/// </summary>
[System.Serializable]
public class LevelData
{
	public int m_levelIndex;
	public LEVEL_TYPE m_levelType;
	public bool m_isMiniBoss;
}
