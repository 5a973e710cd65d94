/// <summary>
/// Each value indexes AudioManager.m_sfxClips, so the order must match.
/// </summary>
public enum SFX
{
	UI_BUTTON_CLICK,
	UI_UPGRADE
}
