using PlayFab.ClientModels;

public static class PlayFabManager
{
	/// <summary>
	/// The flag sprite for the country in the entry's profile, "flag_us" for US.
	/// </summary>
	public static string GetFlagSpriteName(PlayerLeaderboardEntry entry)
	{
		return "flag_" + entry.Profile.CountryCode.ToLower();
	}
}
