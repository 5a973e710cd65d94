/*
 * Tests one weekly leaderboard row filled from a PlayFab entry. Rank shows Position plus one, the
 * country code in lower case picks a flag sprite from the flag collection, and the name is
 * upper-cased or PLAYER when null. The bar sprite follows the rank, or is leaderboard_bar03 when
 * the second argument is true, and Reset returns the flag to the UI collection.
 */
using PlayFab.ClientModels;
using Xunit;

public class WeeklyContentTests
{
	[Fact]
	public void RowShowsRankFlagNameScoreBarAndResetsFlag()
	{
		WeeklyContentUI row = Scenes.WeeklyRow();
		AssetManager assets = AssetManager.Instance;
		PlayerLeaderboardEntry entry = new PlayerLeaderboardEntry { StatValue = 4200, DisplayName = "alice", Profile = new PlayerProfileModel { CountryCode = "JP" } };

		row.SetWeeklyResultContent(entry, false);
		Assert.Equal("1 flag_jp ALICE 4200 leaderboard_bar01", string.Join(" ", row.m_rankLabel.text, row.m_flagSprite.spriteName, row.m_nameLabel.text, row.m_scoreLabel.text, row.m_sprite.spriteName));
		Assert.Same(assets.m_flagSpriteCollection, row.m_flagSprite.Collection);
		row.Reset();
		Assert.Same(assets.m_uiSpriteCollection, row.m_flagSprite.Collection);

		// Position 1 shows rank 2 and the second bar.
		entry.Position = 1;
		entry.DisplayName = null;
		row.SetWeeklyResultContent(entry, false);
		Assert.Equal("2 PLAYER leaderboard_bar02", string.Join(" ", row.m_rankLabel.text, row.m_nameLabel.text, row.m_sprite.spriteName));
		row.SetWeeklyResultContent(entry, true);
		Assert.Equal("leaderboard_bar03", row.m_sprite.spriteName);
	}
}
