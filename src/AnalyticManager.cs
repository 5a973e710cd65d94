/*
 * Sends an "upgrade_power" analytics event that carries the upgrade id and its level.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

public class AnalyticManager
{
	public void SendUpgradePower(string id, int level)
	{
		Analytics.CustomEvent("upgrade_power", new Dictionary<string, object> { { "id", id }, { "level", level } });
	}
}
