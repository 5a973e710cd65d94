using System.Collections.Generic;

public class PlayerData
{
	public int m_totalCoins;
	public Dictionary<int, int> m_levelProgress = new Dictionary<int, int>();
	public List<string> m_unlockedHeroes = new List<string>();
	public Dictionary<string, int> m_upgradeLevels = new Dictionary<string, int>();

	public int TotalCoins { get { return m_totalCoins; } }

	/// <summary>
	/// The number of levels completed in the story, 0 for a story never played.
	/// </summary>
	public int GetLevelProgress(int storyId)
	{
		int progress;
		m_levelProgress.TryGetValue(storyId, out progress);
		return progress;
	}

	public int GetAllUnlockedHeroCount()
	{
		return m_unlockedHeroes.Count;
	}

	public void AddCoins(int amount, bool updateUI)
	{
		m_totalCoins += amount;
	}

	/// <summary>
	/// An upgrade missing from m_upgradeLevels is locked, at level -1.
	/// </summary>
	public int GetUpgradeLevel(string id)
	{
		int level;
		if (!m_upgradeLevels.TryGetValue(id, out level))
		{
			level = -1;
		}
		return level;
	}

	public int AddUpgrade(string id)
	{
		int level = GetUpgradeLevel(id) + 1;
		m_upgradeLevels[id] = level;
		return level;
	}
}
