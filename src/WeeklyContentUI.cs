/*
 * Fills one leaderboard row from a PlayFab entry: the rank, flag, score and upper-cased name. It
 * picks a row background that marks the player's own row and alternates by rank for the others.
 * Reset returns the flag sprite through AssetManager.
 */
using UnityEngine;
using PlayFab.ClientModels;

public class WeeklyContentUI : MonoBehaviour
{
	public tk2dBaseSprite m_sprite;
	public tk2dBaseSprite m_flagSprite;
	public tk2dTextMesh m_rankLabel;
	public tk2dTextMesh m_nameLabel;
	public tk2dTextMesh m_scoreLabel;

	public void SetWeeklyResultContent(PlayerLeaderboardEntry data, bool isPlayer)
	{
		// PlayFab positions start at zero, so the top entry shows rank 1.
		int rank = data.Position + 1;

		m_rankLabel.text = rank.ToString();
		m_flagSprite.SetSprite(AssetManager.Instance.GetFlagSpriteCollection(), PlayFabManager.GetFlagSpriteName(data));
		m_scoreLabel.text = data.StatValue.ToString();

		// A null display name falls back to "PLAYER".
		if (data.DisplayName != null)
			m_nameLabel.text = data.DisplayName.ToUpper();
		else
			m_nameLabel.text = "Player".ToUpper();

		// The player's own row always uses its own sprite. Other rows alternate by rank parity:
		// rank 4 gets bar02 and rank 5 gets bar01.
		if (isPlayer)
		{
			m_sprite.SetSprite("leaderboard_bar03");
		}
		else if(rank % 2 == 0)
		{
			m_sprite.SetSprite("leaderboard_bar02");
		}
		else
		{
			m_sprite.SetSprite("leaderboard_bar01");			
		}
	}

	public void Reset()
	{
		AssetManager.Instance.ResetUISprite(m_flagSprite);
	}
}
