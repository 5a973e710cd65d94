// Stand-in for PlayFab's client SDK, which is not served here: the leaderboard entry the game reads.
namespace PlayFab.ClientModels
{
	public class PlayerLeaderboardEntry
	{
		public int Position;
		public int StatValue;
		public string DisplayName;
		public PlayerProfileModel Profile;
	}

	public class PlayerProfileModel
	{
		public string CountryCode;
	}
}
