/*
 * Tests one upgrade entry against the player's stored level and coins for the "power" key.
 * SetPlayer writes both straight into PlayerData and refreshes the entry, whose bars, description,
 * price, locked icon and max label are then read back. Tap presses and releases the upgrade
 * button, then runs 0.25 seconds so the delayed purchase finishes, capturing the analytics,
 * achievement and sound output it logs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UpgradeContentTests
{
	/// <summary>
	/// In these tests the price of the next level from level L is the argument at index L: 20 from
	/// level 1, 30 from 2, 40 from 3, 50 from 4.
	/// </summary>
	private readonly UpgradeContent m_entry = Scenes.UpgradeEntry(10, 20, 30, 40, 50, 60);
	private readonly PlayerData m_player = Singleton<PlayerData>.Instance;

	public UpgradeContentTests()
	{
		Scenes.Audio();
	}

	private void SetPlayer(int level, int coins)
	{
		m_player.m_upgradeLevels["power"] = level;
		m_player.m_totalCoins = coins;
		m_entry.UpdateUpgradeContent();
	}

	private string Bars()
	{
		// Gives # for each bar showing upgrade_point01 and - for any other, so level 2 reads
		// ##---.
		return string.Concat(m_entry.m_bars.Select(bar => bar.spriteName == "upgrade_point01" ? "#" : "-"));
	}

	private string Tap()
	{
		return Capture.Output(() =>
		{
			m_entry.m_upgradeButton.Press();
			m_entry.m_upgradeButton.Release();
			Scenes.Play(0.25f);
		});
	}

	[Fact]
	public void UpgradeTapBuysNextLevelAfterDelayWithInputOff()
	{
		SetPlayer(1, 100);
		Assert.Equal("Power", m_entry.m_titleLabel.text);
		Assert.Equal("upgrade_power", m_entry.m_icon.spriteName);

		// The purchase lands between 0.15 and 0.25 seconds after release; until then coins are
		// unchanged and UI input is off.
		m_entry.m_upgradeButton.Press();
		m_entry.m_upgradeButton.Release();
		Scenes.Play(0.15f);
		Assert.False(tk2dUIManager.Instance.InputEnabled);
		Assert.Equal(100, m_player.TotalCoins);
		Scenes.Play(0.1f);
		Assert.True(tk2dUIManager.Instance.InputEnabled);
		Assert.Equal(80, m_player.TotalCoins);
		Assert.Equal(2, m_player.GetUpgradeLevel("power"));
		Assert.Equal("##---", Bars());
		Assert.Equal("Attack +30%", m_entry.m_descriptionLabel.text);
		Assert.Equal("30", m_entry.m_priceLabel.text);
		Assert.Equal(Color.white, m_entry.m_priceLabel.color);
	}

	[Fact]
	public void ViewFollowsLevelAndCoins()
	{
		// With no stored level only the locked icon shows.
		m_player.m_upgradeLevels.Remove("power");
		m_entry.UpdateUpgradeContent();
		Assert.True(m_entry.m_lockedIcon.gameObject.activeSelf);
		Assert.False(m_entry.m_upgradeButton.gameObject.activeSelf || m_entry.m_bars[0].transform.parent.gameObject.activeSelf || m_entry.m_descriptionLabel.gameObject.activeSelf);

		SetPlayer(4, 49);
		Assert.False(m_entry.m_lockedIcon.gameObject.activeSelf);
		Assert.Equal("####-", Bars());
		Assert.Equal(Color.red, m_entry.m_priceLabel.color);
		Assert.Equal("Attack +50%", m_entry.m_descriptionLabel.text);

		// At level 5 the description says fully upgraded but the price still shows; at 6 the max
		// label replaces it.
		SetPlayer(5, 49);
		Assert.Equal("Fully upgraded", m_entry.m_descriptionLabel.text);
		Assert.True(m_entry.m_priceLabel.gameObject.activeSelf);
		SetPlayer(6, 49);
		Assert.True(m_entry.m_maxLabel.gameObject.activeSelf);
		Assert.False(m_entry.m_priceLabel.gameObject.activeSelf);
	}

	[Fact]
	public void PurchaseNeedsCoinsAndSendsAchievementAtMaxUpgrades()
	{
		// 89 coins buy level 4 for 40, leaving 49, one short of the 50 that level 5 costs, so the
		// second tap buys nothing.
		SetPlayer(3, 89);
		string output = Tap();
		Assert.Contains("[analytics] upgrade_power [id, power], [level, 4]", output);
		Assert.DoesNotContain("[achievement]", output);
		Assert.DoesNotContain("plays upgrade", Tap());
		Assert.Equal(4, m_player.GetUpgradeLevel("power"));

		// One more coin makes 50, so the final purchase leaves exactly 0 and sends the
		// achievement.
		m_player.AddCoins(1, true);
		Assert.Contains("[achievement] upgrade_power 100", Tap());
		Assert.Equal(0, m_player.TotalCoins);

		SetPlayer(6, 1000);
		// At level 6 a tap logs this message and spends nothing.
		Assert.Contains("Max Upgrade!", Tap());
		Assert.Equal(1000, m_player.TotalCoins);
	}
}
