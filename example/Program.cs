// Plays Unity's part: builds each scene, plays frames, taps buttons and prints what each screen shows.
using System;
using System.Linq;
using UnityEngine;
using PlayFab.ClientModels;

// Sums up a button's press feedback in one line: its x scale, the x size of its hit collider, and
// whether its sprite's tint equals Color.gray field for field, so a tint that is only nearly gray
// prints false.
string Feedback(tk2dUIItem item)
{
	return string.Format("scale {0}, hit area {1}, gray {2}", item.transform.localScale.x, item.GetComponent<BoxCollider2D>().size.x, item.GetComponent<tk2dBaseSprite>().color.Equals(Color.gray));
}

// Press fires OnDownUIItem, and Release fires OnUpUIItem and then OnClickUIItem, each only while
// tk2dUIManager input is enabled. The look is read 0.1 s (two frames) after the press.
void Tap(tk2dUIItem item)
{
	item.Press();
	Scenes.Play(0.1f);
	string held = Feedback(item);
	item.Release();
	// Six more 0.05 s frames after the release let the button settle before the second reading, so
	// the held look and the settled look print side by side.
	Scenes.Play(0.3f);
	Console.WriteLine("  held: {0}; released: {1}", held, Feedback(item));
}

Console.WriteLine("== Circle placement");
// Each of the three angles, one of them past 180, gets a fresh object placed on a circle of radius
// 2.
foreach (float degrees in new float[] { 0, 90, 200 })
{
	Transform placed = Scenes.Make<CirclePlacer>().transform;
	GameUtils.PlaceObject(placed, degrees, 2);
	Console.WriteLine("{0} degrees: at {1}, facing z {2}", degrees, placed.position, placed.localEulerAngles.z);
}

Console.WriteLine("== Story map");
Scenes.Audio();
MenuManager menus = Scenes.Menus();
// Story 7 has progress 1, three unlocked heroes and hero requirements 0, 0, 0, 4 for the four
// levels, so only the last level asks for more heroes than the player has.
StoryMapUI map = Scenes.StoryMap(1, 3, 0, 0, 0, 4);
map.MoveCursorToLevel(map.GetMostRecentLevelIndex());
for (int i = 0; i < 4; i++)
{
	StoryLevelButton button = map.GetLevelButton(i);
	Console.WriteLine("level {0}: {1}, {2}", button.m_label.text, button.LevelStatus, button.m_icon.spriteName);
	if (i < 3)
	{
		// The map's i-th child is read as a link sprite. Scenes.StoryMap leaves the buttons and
		// the link prefab without a parent, so any children here are added by the map's own setup.
		tk2dSlicedSprite link = map.transform.GetChild(i).GetComponent<tk2dSlicedSprite>();
		Console.WriteLine("  link: angle {0:F2}, width {1}, shown {2}", link.transform.localEulerAngles.z, link.dimensions.x, link.gameObject.activeSelf);
	}
}
// 0.4 s is eight frames, so Update, coroutines and tweens run before the pointer and the highlight
// are read.
Scenes.Play(0.4f);
Console.WriteLine("cursor on level {0}: pointer at {1}, highlight scale {2}", map.GetSelectedLevelData().m_levelIndex + 1, map.m_levelPointer.transform.localPosition, map.m_highlight.transform.localScale.x);
// Taps levels 3, 4 and 1, zero-based 2, 3 and 0, in that order; level 4 needs 4 heroes while only
// 3 are unlocked.
foreach (int level in new int[] { 2, 3, 0 })
{
	// The menu is closed before each tap, so activeSelf afterwards shows what that tap alone did.
	menus.m_storyLevelInfoMenu.SetActive(false);
	Console.WriteLine("tap level {0} ({1})", level + 1, map.GetLevelStatus(level));
	Tap(map.GetLevelButton(level).GetComponent<tk2dUIItem>());
	// MenuManager.ShowStoryLevelInfoMenu is the shown setter of this label: it sets the
	// "ui_level_locked" text for 0 heroes and otherwise formats the hero count into
	// "ui_level_needs_heroes".
	Console.WriteLine("  info menu open {0}: {1}; cursor on level {2}", menus.m_storyLevelInfoMenu.activeSelf, menus.m_storyLevelInfoLabel.text, map.GetSelectedLevelData().m_levelIndex + 1);
}
Console.WriteLine("== Dimmed button");
tk2dUIItem dimmed = Scenes.Button();
// This bare button has only the map's dimmed press handlers, so Feedback shows their effect alone.
dimmed.OnDownUIItem += map.ButtonDownDimmed;
dimmed.OnUpUIItem += map.ButtonUpDimmed;
Tap(dimmed);

Console.WriteLine("== Upgrade shop entry");
// The five prices for the shipped "power" upgrade add up to 50 + 100 + 200 + 300 + 400 = 1050
// coins.
UpgradeContent entry = Scenes.UpgradeEntry(50, 100, 200, 300, 400);
PlayerData player = Singleton<PlayerData>.Instance;
// The field is set directly, so the count starts at exactly 1000 whatever earlier code left there;
// AddCoins would add to the old value.
player.m_totalCoins = 1000;
Console.WriteLine("{0} ({1})", entry.m_titleLabel.text, entry.m_icon.spriteName);
// At i = -2 the entry refreshes while "power" has no entry in the upgrade levels (level -1,
// locked), and at i = -1 it refreshes at level 0. Then i = 0 to 6 taps the button seven times,
// more taps than there are prices.
for (int i = -2; i < 7; i++)
{
	if (i == -1)
		player.m_upgradeLevels["power"] = 0;
	if (i == 5)
		player.AddCoins(1000, true);
	if (i < 0)
		entry.UpdateUpgradeContent();
	else
		Tap(entry.m_upgradeButton);
	// A bar prints # for the "upgrade_point01" sprite and - for any other; a hidden price label
	// prints as MAX, and a red one is marked "red".
	Console.WriteLine("locked {0}, coins {1}, level {2}, bars {3}, {4}, price {5} {6}", entry.m_lockedIcon.gameObject.activeSelf, player.TotalCoins, player.GetUpgradeLevel("power"), string.Concat(entry.m_bars.Select(b => b.spriteName == "upgrade_point01" ? "#" : "-")),
		entry.m_descriptionLabel.text, entry.m_priceLabel.gameObject.activeSelf ? entry.m_priceLabel.text : "MAX", entry.m_priceLabel.color.Equals(Color.red) ? "red" : "");
}

Console.WriteLine("== Tutorial popup");
TutorialPopupUI popup = Scenes.TutorialPopup();
Transform target = Scenes.Make<CirclePlacer>().transform;
target.position = new Vector3(50, 80, 0);
// true asks for a forced click; the two 0.1 s steps then show the hand at 0.1 s and at 0.2 s.
popup.Show(TUTORIAL_TYPE.CLAIM_GIFT, target, true);
for (int i = 1; i < 3; i++)
{
	Scenes.Play(0.1f);
	Console.WriteLine("target at {0}, hand at {1} after {2} s; {3}, frame y {4}", target.position, popup.m_handAnim.transform.position, i / 10f, popup.m_label.text, popup.m_frameSprite.transform.localPosition.y);
}
// With false, the printed line shows the pointer position and whether the popup's collider is
// still enabled.
popup.Show(TUTORIAL_TYPE.GACHA_RETRY, target, false);
Console.WriteLine("no forced click: pointer at {0}, collider on {1}; {2}, frame y {3}", popup.m_pointerSprite.transform.position, popup.m_collider.enabled, popup.m_label.text, popup.m_frameSprite.transform.localPosition.y);
popup.Hide();
// Prints whether the hand animator is still playing after Hide.
Console.WriteLine("hidden: hand animation playing {0}", popup.m_handAnim.Playing);

Console.WriteLine("== Tutorial hand");
TutorialUI hand = Scenes.TutorialHand();
foreach (TUTORIAL_HAND_TYPE type in new TUTORIAL_HAND_TYPE[] { TUTORIAL_HAND_TYPE.LEFT, TUTORIAL_HAND_TYPE.ATTACK })
{
	// The second argument is true only for ATTACK.
	hand.ShowTutorial(type, type == TUTORIAL_HAND_TYPE.ATTACK);
	// The sprite name is sampled five times, with a step after each sample, the last one included:
	// 0.1 s (two frames) apart for ATTACK and 0.35 s (seven frames) apart for LEFT.
	for (int i = 0; i < 5; i++, Scenes.Play(type == TUTORIAL_HAND_TYPE.ATTACK ? 0.1f : 0.35f))
		Console.Write(hand.Sprite.spriteName + " ");
	Console.WriteLine(type);
}
hand.StopTutorial();
// A full second (20 frames) after StopTutorial shows whether the sprite still changes.
Scenes.Play(1);
Console.WriteLine("stopped: " + hand.Sprite.spriteName);

Console.WriteLine("== Weekly leaderboard");
WeeklyContentUI row = Scenes.WeeklyRow();
// The null name shows how a row with no display name is printed.
string[] names = { "alice", null, "me" };
for (int i = 0; i < 3; i++)
{
	// Positions 0, 1 and 2 get scores 5000, 4300 and 3600. Every entry is US, for which
	// PlayFabManager.GetFlagSpriteName gives "flag_us", and only the third entry is marked as the
	// player's own.
	row.SetWeeklyResultContent(new PlayerLeaderboardEntry { Position = i, StatValue = 5000 - i * 700, DisplayName = names[i], Profile = new PlayerProfileModel { CountryCode = "US" } }, i == 2);
	Console.WriteLine("#{0} {1}/{2} {3} {4} {5}", row.m_rankLabel.text, row.m_flagSprite.Collection.name, row.m_flagSprite.spriteName, row.m_nameLabel.text, row.m_scoreLabel.text, row.m_sprite.spriteName);
}
row.Reset();
Console.WriteLine("reset: flag on {0}", row.m_flagSprite.Collection.name);
