/*
 * Shows one upgrade entry and handles buying its next level. SetUpgradeData must be called first,
 * because every other method reads m_data and m_prices. UpdateUpgradeContent reads the player's
 * level for this upgrade, where a negative value means locked. It then updates the price or max
 * label, the description and the level bars. A click buys the next level after the delayed
 * callback from UIBase.
 */
using UnityEngine;

public class UpgradeContent : UIBase
{
	/// <summary>
	/// A sentinel meaning "read the level from PlayerData". Passing 9999 explicitly behaves the
	/// same way.
	/// </summary>
	private const int USE_PLAYER_LEVEL = 9999;

	public tk2dTextMesh m_titleLabel;
	public tk2dTextMesh m_descriptionLabel;
	public tk2dTextMesh m_priceLabel;
	public tk2dTextMesh m_maxLabel;
	public tk2dUIItem m_upgradeButton;
	public tk2dBaseSprite m_icon;
	public tk2dBaseSprite m_lockedIcon;
	public tk2dBaseSprite[] m_bars;

	private UpgradeData m_data;
	private int[] m_prices;

	public void SetUpgradeData(UpgradeData data, int[] prices)
	{
		m_data = data;
		m_prices = prices;
		
		m_titleLabel.text = data.GetTitle();
		m_icon.SetSprite(data.m_icon);
	}

	public void SetIsUnlocked(bool value)
	{
		m_upgradeButton.gameObject.SetActive(value);
		// The parent of the first bar is toggled as the container for all the bars.
		m_bars[0].transform.parent.gameObject.SetActive(value);
		m_lockedIcon.gameObject.SetActive(!value);
		m_descriptionLabel.gameObject.SetActive(value);
	}

	public void UpdateUpgradeContent()
	{
		int currentLevel = Singleton<PlayerData>.Instance.GetUpgradeLevel(m_data.m_id);

		// upgrade is unlocked
		if (currentLevel >= 0)
		{
			SetIsUnlocked(true);
			
			// must set price label first
			UpdatePriceLabel(currentLevel);

			if (currentLevel < m_data.m_descriptions.Length)
			{
				// Descriptions are indexed by the current level. Past the end of the array, the
				// fully-upgraded text is shown instead.
				m_descriptionLabel.text = m_data.GetDescription(currentLevel);
			}
			else
			{
				m_descriptionLabel.text = LocalizationText.GetText("ui_fully_upgraded");
			}

			for (int i = 0; i < m_bars.Length; i++)
			{
				// The first currentLevel bars get one sprite and the rest get the other. Level 2
				// with five bars gives two and three.
				if(i < currentLevel)
				{
					m_bars[i].SetSprite("upgrade_point01");
				}
				else
				{
					m_bars[i].SetSprite("upgrade_point02");
				}
			}
		}
		else // locked
		{
			SetIsUnlocked(false);
		}
	}

	public void UpdatePriceLabel(int level = USE_PLAYER_LEVEL)
	{
		if (level == USE_PLAYER_LEVEL)
			level = Singleton<PlayerData>.Instance.GetUpgradeLevel(m_data.m_id);
		
		// Prices are indexed by the current level. With prices {100, 250}, level 1 and 200 coins,
		// "250" is shown in red. At level 2 the max label is shown instead.
		if(level >= 0 && level < m_prices.Length)
		{
			m_priceLabel.gameObject.SetActive(true);
			m_maxLabel.gameObject.SetActive(false);
			
			if(Singleton<PlayerData>.Instance.TotalCoins >= m_prices[level])
			{
				m_priceLabel.color = Color.white;
			}
			else
			{
				m_priceLabel.color = Color.red;
			}
			m_priceLabel.text = m_prices[level].ToString();
		}
		else
		{
			m_maxLabel.gameObject.SetActive(true);
			m_priceLabel.gameObject.SetActive(false);
		}
	}

	public void UpgradeButtonClicked(tk2dUIItem item)
	{
		TriggerDelayedCallback(UpgradeCallback);
	}

	private void UpgradeCallback()
	{
		// The level is read again here because the callback runs after the input-blocking delay.
		int currentLevel = Singleton<PlayerData>.Instance.GetUpgradeLevel(m_data.m_id);
		if (currentLevel >= m_prices.Length)
		{
			Debug.Log("Max Upgrade!");
			return;
		}

		// Without enough coins nothing happens. Otherwise the coins are taken before AddUpgrade,
		// and its returned level feeds the achievement check and the analytics call.
		if (Singleton<PlayerData>.Instance.TotalCoins >= m_prices[currentLevel])
		{
			Singleton<PlayerData>.Instance.AddCoins(-m_prices[currentLevel], true);
			int newLevel = Singleton<PlayerData>.Instance.AddUpgrade(m_data.m_id);

			UpdateUpgradeContent();

			MonoSingleton<AudioManager>.Instance.PlaySFX(SFX.UI_UPGRADE);

			// The full-upgrade check compares against the shared m_maxUpgrades, not against this
			// entry's price count.
			if (newLevel >= DataManager.UpgradeCollection.m_maxUpgrades)
			{
				AchievementHelper.SendUpgradeAchievement(m_data);
				Debug.Log("Fully upgraded");
			}
			
			Singleton<AnalyticManager>.Instance.SendUpgradePower(m_data.m_id, newLevel);
		}
	}
}
