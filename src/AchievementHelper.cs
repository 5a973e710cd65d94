/*
 * Reports an upgrade achievement as fully complete (100), with the id "upgrade_" plus the
 * upgrade's id and no callback.
 */
using UnityEngine;

public static class AchievementHelper
{
	public static void SendUpgradeAchievement(UpgradeData data)
	{
		Social.ReportProgress("upgrade_" + data.m_id, 100.0, null);
	}
}
