[System.Serializable]
public class UpgradeData
{
	public string m_id;
	public string m_icon;
	// Text keys, one description for each level.
	public string m_title;
	public string[] m_descriptions;

	public string GetTitle()
	{
		return LocalizationText.GetText(m_title);
	}

	public string GetDescription(int level)
	{
		return LocalizationText.GetText(m_descriptions[level]);
	}
}
