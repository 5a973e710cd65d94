/// <summary>
/// The kind of a story level: a normal level or a boss fight.
/// </summary>
public enum LEVEL_TYPE
{
	NORMAL,
	BOSS_FIGHT
}
