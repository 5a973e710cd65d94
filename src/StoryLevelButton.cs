/*
 * Shows one story level on the map: the label is the zero-based level index plus one, and the icon
 * sprite is picked from the level type, the miniboss flag and the status. It keeps the data and
 * status it was given so the map can read them back later.
 */
using UnityEngine;

public class StoryLevelButton : MonoBehaviour
{
	public tk2dBaseSprite m_icon;
	public tk2dTextMesh m_label;

	private LevelData m_levelData;
	private LEVEL_STATUS m_levelStatus;

	public void SetLevelData(LevelData data, LEVEL_STATUS status)
	{
		m_levelData = data;
		m_levelStatus = status;

		// An index of 0 is shown as "1".
		m_label.text = (data.m_levelIndex + 1).ToString();

		// Non-boss levels use a single sprite for each status. Boss fights pick between two
		// sprites per status based on m_isMiniBoss. NOT_AVAILABLE and LOCKED share a sprite in
		// both branches.
		if (data.m_levelType != LEVEL_TYPE.BOSS_FIGHT)
		{
			switch(status)
			{
				case LEVEL_STATUS.NOT_AVAILABLE:
				case LEVEL_STATUS.LOCKED:
					m_icon.SetSprite("stage03");
					break;

				case LEVEL_STATUS.UNLOCKED:
					m_icon.SetSprite("stage01");
					break;

				case LEVEL_STATUS.COMPLETED:
					m_icon.SetSprite("stage02");
					break;
			}
		}
		else 
		{
			switch(status)
			{
				case LEVEL_STATUS.NOT_AVAILABLE:
				case LEVEL_STATUS.LOCKED:
					if (data.m_isMiniBoss)
						m_icon.SetSprite("stage08");
					else
						m_icon.SetSprite("stage04");
					break;
				
				case LEVEL_STATUS.UNLOCKED:
					if (data.m_isMiniBoss)
						m_icon.SetSprite("stage09");
					else				
						m_icon.SetSprite("stage05");
					break;
				
				case LEVEL_STATUS.COMPLETED:
					if (data.m_isMiniBoss)
						m_icon.SetSprite("stage10");
					else				
						m_icon.SetSprite("stage06");
					break;
			}
		}
	}

	public LevelData LevelData { get { return m_levelData; } }
	public LEVEL_STATUS LevelStatus { get { return m_levelStatus; } }
}
