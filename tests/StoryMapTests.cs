/*
 * Tests the story map screen: each level button's status and icon, the link sprites between
 * levels, the cursor's highlight and bobbing pointer, taps that either move the cursor or open an
 * info menu, and the press and release feedback of buttons. Field initializers run before the
 * constructor body, so the menu manager and the shared map exist before audio is set up. The
 * helpers read the map back into strings and drive taps through tk2dUIItem, so one assertion can
 * compare a whole state.
 */
using UnityEngine;
using Xunit;

public class StoryMapTests
{
	/// <summary>
	/// Read after taps to check the info menu that closed levels open.
	/// </summary>
	private readonly MenuManager m_menus = Scenes.Menus();
	/// <summary>
	/// Shared by the tests that use these arguments; other tests build their own maps.
	/// </summary>
	private readonly StoryMapUI m_map = Scenes.StoryMap(1, 3, 0, 0, 0, 4);

	public StoryMapTests()
	{
		Scenes.Audio();
	}

	/// <summary>
	/// Joins label, status and sprite name of every button in order, each entry followed by a
	/// space, so the compared strings end in a trailing space.
	/// </summary>
	private static string Icons(StoryMapUI map)
	{
		string icons = "";
		foreach (StoryLevelButton button in map.m_levelButtons)
			icons += button.m_label.text + ":" + button.LevelStatus + ":" + button.m_icon.spriteName + " ";
		return icons;
	}

	/// <summary>
	/// The tests expect the map's first three children to carry these link sprites.
	/// </summary>
	private static tk2dSlicedSprite Link(StoryMapUI map, int index)
	{
		return map.transform.GetChild(index).GetComponent<tk2dSlicedSprite>();
	}

	/// <summary>
	/// Press then release makes a full tap; the level is zero-based, so 0 is the button labelled 1.
	/// </summary>
	private static void Tap(StoryMapUI map, int level)
	{
		tk2dUIItem item = map.GetLevelButton(level).GetComponent<tk2dUIItem>();
		item.Press();
		item.Release();
	}

	[Fact]
	public void ShowsProgressAndBobsPointerOnMostRecentLevel()
	{
		StoryMapUI map = m_map;
		// Moving to the most recent level also starts the pointer's bobbing checked below.
		map.MoveCursorToLevel(map.GetMostRecentLevelIndex());

		Assert.Equal("1:COMPLETED:stage02 2:UNLOCKED:stage09 3:LOCKED:stage04 4:NOT_AVAILABLE:stage03 ", Icons(map));
		Assert.Equal(53.13f, Link(map, 0).transform.localEulerAngles.z, 2);
		Assert.Equal(50, Link(map, 0).dimensions.x, 3);
		// Only the first link is active with these arguments; the third becomes active once level
		// 3 is completed in the next test.
		Assert.Equal(new bool[] { true, false, false }, new bool[] { Link(map, 0).gameObject.activeSelf, Link(map, 1).gameObject.activeSelf, Link(map, 2).gameObject.activeSelf });
		// Index 1 is the button labelled 2, the UNLOCKED one.
		Assert.Equal(1, map.GetSelectedLevelData().m_levelIndex);
		Assert.Equal(1.5f, map.m_highlight.transform.localScale.x);
		Assert.Equal(35, map.m_levelPointer.transform.localPosition.y, 3);
		// The pointer rises from 35 to 60 in 0.4 seconds and returns to 35 after another 0.4, a
		// bob with a 0.8 second period.
		Scenes.Play(0.4f);
		Assert.Equal(60, map.m_levelPointer.transform.localPosition.y, 3);
		Scenes.Play(0.4f);
		Assert.Equal(35, map.m_levelPointer.transform.localPosition.y, 3);
	}

	[Fact]
	public void StatusesIconsLinksAndMostRecentFollowProgressAndHeroes()
	{
		// With the first three levels completed, the most recent level is the last completed one,
		// index 2.
		StoryMapUI map = Scenes.StoryMap(4, 3, 0, 0, 0, 4);
		Assert.Equal("1:COMPLETED:stage02 2:COMPLETED:stage10 3:COMPLETED:stage06 4:NOT_AVAILABLE:stage03 ", Icons(map));
		Assert.True(Link(map, 2).gameObject.activeSelf);
		Assert.Equal(2, map.GetMostRecentLevelIndex());

		map = Scenes.StoryMap(0, 0, 0, 1, 1, 1);
		Assert.Equal("1:UNLOCKED:stage01 2:NOT_AVAILABLE:stage08 3:NOT_AVAILABLE:stage04 4:NOT_AVAILABLE:stage03 ", Icons(map));
		map.MoveCursorToLevel(0);
		// Here the highlight stays at scale 1, unlike the 1.5 seen for index 1 in the first test.
		Assert.Equal(1, map.m_highlight.transform.localScale.x);

		map = Scenes.StoryMap(0, 0, 1, 1, 1, 1);
		// When no level qualifies, the call logs this message and returns 0.
		Assert.Contains("Failed to find most recent level index!", Capture.Output(() => Assert.Equal(0, map.GetMostRecentLevelIndex())));
	}

	[Fact]
	public void TapOnClosedLevelOpensInfoMenuAndOnOpenLevelMovesCursor()
	{
		StoryMapUI map = m_map;
		map.MoveCursorToLevel(1);

		// Closed levels open the info menu with a message for their status and leave the selection
		// at 1; tapping open level 0 moves it.
		Tap(map, 2);
		Assert.True(m_menus.m_storyLevelInfoMenu.activeSelf);
		Assert.Equal("Complete the earlier levels first", m_menus.m_storyLevelInfoLabel.text);
		Tap(map, 3);
		Assert.Equal("This level needs 4 heroes", m_menus.m_storyLevelInfoLabel.text);
		Assert.Equal(1, map.GetSelectedLevelData().m_levelIndex);
		Tap(map, 0);
		Assert.Equal(0, map.GetSelectedLevelData().m_levelIndex);
	}

	/// <summary>A press and release of a level button, as UIBase's feedback shows it.</summary>
	[Fact]
	public void PressShrinksButtonAndGrowsHitAreaThenReleaseSpringsBack()
	{
		tk2dUIItem item = m_map.GetLevelButton(0).GetComponent<tk2dUIItem>();
		BoxCollider2D box = item.GetComponent<BoxCollider2D>();

		// Press plays the click and grows the collider by 2 - 0.85 = 1.15, so an 80 by 40 box
		// becomes 92 by 46, while the button shrinks to 0.85 over about 0.1 seconds.
		Assert.Contains("plays click", Capture.Output(item.Press));
		Assert.Equal(80 * (2 - 0.85f), box.size.x, 3);
		Assert.Equal(40 * (2 - 0.85f), box.size.y, 3);
		Scenes.Play(0.05f);
		Assert.InRange(item.transform.localScale.x, 0.86f, 0.99f);
		Scenes.Play(0.05f);
		Assert.Equal(0.85f, item.transform.localScale.x, 3);
		// Release restores the collider at once; the scale springs back to 1 within 0.2 seconds.
		item.Release();
		Assert.Equal(80, box.size.x);
		Scenes.Play(0.2f);
		Assert.Equal(1, item.transform.localScale.x, 3);
	}

	[Fact]
	public void ButtonWithoutBoxColliderWarnsAndStillScales()
	{
		// A bare item with no collider: ButtonDown logs a warning yet still shrinks the item to
		// 0.85.
		tk2dUIItem item = Scenes.Make<tk2dUIItem>();
		item.OnDownUIItem += m_map.ButtonDown;

		Assert.Contains("tk2dUIItem doesn't has BoxCollider2D component!", Capture.Output(item.Press));
		Scenes.Play(0.1f);
		Assert.Equal(0.85f, item.transform.localScale.y, 3);
	}

	[Fact]
	public void DimmedButtonIsGrayWhileHeld()
	{
		// The dimmed handlers tint gray on press and white on release, and leave the collider at
		// width 80.
		tk2dUIItem item = Scenes.Button();
		item.OnDownUIItem += m_map.ButtonDownDimmed;
		item.OnUpUIItem += m_map.ButtonUpDimmed;

		Assert.Contains("plays click", Capture.Output(item.Press));
		Assert.Equal(Color.gray, item.GetComponent<tk2dBaseSprite>().color);
		Assert.Equal(80, item.GetComponent<BoxCollider2D>().size.x);
		item.Release();
		Assert.Equal(Color.white, item.GetComponent<tk2dBaseSprite>().color);
	}
}
