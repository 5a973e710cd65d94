using UnityEngine;

public class MenuManager : MonoSingleton<MenuManager>
{
	public GameObject m_storyLevelInfoMenu;
	public tk2dTextMesh m_storyLevelInfoLabel;

	/// <summary>
	/// With 0 the earlier levels come first; otherwise the level needs that many heroes.
	/// </summary>
	public void ShowStoryLevelInfoMenu(int heroes)
	{
		m_storyLevelInfoMenu.SetActive(true);

		if (heroes == 0)
		{
			m_storyLevelInfoLabel.text = LocalizationText.GetText("ui_level_locked");
		}
		else
		{
			m_storyLevelInfoLabel.text = string.Format(LocalizationText.GetText("ui_level_needs_heroes"), heroes);
		}
	}
}
