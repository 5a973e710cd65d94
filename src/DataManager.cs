/*
 * Parses the UpgradeCollection JSON text from Resources on first access and caches it for every
 * later call.
 */
using UnityEngine;

public static class DataManager
{
	private static UpgradeCollection m_upgradeCollection;

	public static UpgradeCollection UpgradeCollection
	{
		get
		{
			if (m_upgradeCollection == null)
			{
				m_upgradeCollection = JsonUtility.FromJson<UpgradeCollection>(Resources.Load<TextAsset>("UpgradeCollection").text);
			}
			return m_upgradeCollection;
		}
	}
}
