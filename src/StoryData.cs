/// <summary>
/// A story's id, its levels and the hero count required by each level index.
/// </summary>
[System.Serializable]
public class StoryData
{
	public int m_id;
	public LevelData[] m_levelList;
	public int[] m_heroRequirements;

	public int GetUnlockRequirement(int levelIndex)
	{
		return m_heroRequirements[levelIndex];
	}
}
