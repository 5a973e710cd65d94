/// <summary>
/// The JSON root that DataManager reads: m_maxUpgrades and the upgrades.
/// </summary>
[System.Serializable]
public class UpgradeCollection
{
	public int m_maxUpgrades;
	public UpgradeData[] m_upgrades;
}
