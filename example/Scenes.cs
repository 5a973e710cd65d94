/*
 * Builds each scene's objects by hand and sets the serialized fields that a scene would fill in.
 * Each component sits on a new GameObject made by Make, and builders wire the components together,
 * as the inspector would. StoryMap also writes progress and heroes into the shared PlayerData
 * singleton, and UpgradeEntry reads the shipped upgrade data through DataManager. Play advances
 * the engine in 0.05 s frames.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each scene's objects with their serialized fields set, for the example and the tests.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The new object starts active, so AddComponent runs a MonoBehaviour's Awake at once, before
	/// the caller sets any field.
	/// </summary>
	public static T Make<T>(Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	public static void Play(float seconds)
	{
		// The frame count is the rounded seconds / 0.05: 0.1 gives 2, 0.35 gives 7 and 1 gives 20,
		// while 0.02 gives none.
		for (int i = 0; i < Math.Round(seconds / 0.05f); i++)
		{
			Engine.PlayFrame(0.05f);
		}
	}

	/// <summary>
	/// The sprite and the 80 by 40 collider are the two parts Feedback reads.
	/// </summary>
	public static tk2dUIItem Button()
	{
		tk2dUIItem item = Make<tk2dUIItem>();
		item.gameObject.AddComponent<tk2dBaseSprite>();
		item.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(80, 40);
		return item;
	}

	public static void Audio()
	{
		// The clips follow SFX order, because PlaySFX indexes the array by (int)sfx: 0 is
		// UI_BUTTON_CLICK ("click") and 1 is UI_UPGRADE ("upgrade").
		Make<AudioManager>().m_sfxClips = new AudioClip[] { new AudioClip { name = "click" }, new AudioClip { name = "upgrade" } };
	}

	public static MenuManager Menus()
	{
		MenuManager menus = Make<MenuManager>();
		menus.m_storyLevelInfoMenu = new GameObject("info menu");
		menus.m_storyLevelInfoMenu.SetActive(false);
		// The label is a child of the menu object.
		menus.m_storyLevelInfoLabel = Make<tk2dTextMesh>(menus.m_storyLevelInfoMenu.transform);
		return menus;
	}

	// Levels: normal at (0,0), mini boss at (30,40), boss at (60,0), normal at (90,40).
	public static StoryMapUI StoryMap(int progress, int heroes, params int[] requirements)
	{
		// The buttons' root is the map's own transform, and the link prefab is a live, unparented
		// object.
		StoryMapUI map = Make<StoryMapUI>();
		map.m_levelButtonRoot = map.transform;
		map.m_levelLinkPrefab = Make<tk2dSlicedSprite>().gameObject;
		map.m_levelPointer = Make<tk2dBaseSprite>();
		map.m_highlight = Make<tk2dBaseSprite>();
		map.m_levelButtons = new StoryLevelButton[4];
		// GetUnlockRequirement indexes the requirements by level, so they must cover every level
		// that is asked about.
		StoryData story = new StoryData { m_id = 7, m_levelList = new LevelData[4], m_heroRequirements = requirements };
		for (int i = 0; i < 4; i++)
		{
			story.m_levelList[i] = new LevelData { m_levelIndex = i, m_levelType = i == 1 || i == 2 ? LEVEL_TYPE.BOSS_FIGHT : LEVEL_TYPE.NORMAL, m_isMiniBoss = i == 1 };
			StoryLevelButton button = map.m_levelButtons[i] = Button().gameObject.AddComponent<StoryLevelButton>();
			button.transform.localPosition = new Vector3(i * 30, i % 2 * 40, 0);
			// The icon is the button's own sprite, the one whose tint Feedback reads.
			button.m_icon = button.GetComponent<tk2dBaseSprite>();
			button.m_label = button.gameObject.AddComponent<tk2dTextMesh>();
		}
		// Progress is keyed by story id, so the key must match m_id (7). It is set before the map
		// is built, as are the unlocked heroes.
		Singleton<PlayerData>.Instance.m_levelProgress[7] = progress;
		Singleton<PlayerData>.Instance.m_unlockedHeroes = Enumerable.Repeat("hero", heroes).ToList();
		// InitStoryMapUI runs before SetStoryMapData receives the story.
		map.InitStoryMapUI();
		map.SetStoryMapData(story);
		return map;
	}

	// The shipped data's first upgrade, "power".
	public static UpgradeContent UpgradeEntry(params int[] prices)
	{
		UpgradeContent entry = Make<UpgradeContent>();
		entry.m_titleLabel = Make<tk2dTextMesh>();
		entry.m_descriptionLabel = Make<tk2dTextMesh>();
		entry.m_priceLabel = Make<tk2dTextMesh>();
		entry.m_maxLabel = Make<tk2dTextMesh>();
		entry.m_icon = Make<tk2dBaseSprite>();
		entry.m_lockedIcon = Make<tk2dBaseSprite>();
		entry.m_upgradeButton = Button();
		// Release raises OnUpUIItem before OnClickUIItem, so ButtonUp runs before
		// UpgradeButtonClicked.
		entry.m_upgradeButton.OnDownUIItem += entry.ButtonDown;
		entry.m_upgradeButton.OnUpUIItem += entry.ButtonUp;
		entry.m_upgradeButton.OnClickUIItem += entry.UpgradeButtonClicked;
		Transform bars = new GameObject("bars").transform;
		// The five bars share one parent object.
		entry.m_bars = Enumerable.Range(0, 5).Select(i => Make<tk2dBaseSprite>(bars)).ToArray();
		// Takes the first upgrade in the shipped data, with the prices given.
		entry.SetUpgradeData(DataManager.UpgradeCollection.m_upgrades[0], prices);
		return entry;
	}

	// Fields are set while the popup is inactive, so its Awake finds them.
	public static TutorialPopupUI TutorialPopup()
	{
		GameObject popupObject = new GameObject("tutorial popup");
		popupObject.SetActive(false);
		// The collider is on the popup's own object.
		popupObject.AddComponent<BoxCollider2D>();
		TutorialPopupUI popup = popupObject.AddComponent<TutorialPopupUI>();
		popup.m_handAnim = Make<tk2dSpriteAnimator>();
		popup.m_frameSprite = Make<tk2dBaseSprite>();
		popup.m_pointerSprite = Make<tk2dBaseSprite>();
		popup.m_pointerSprite.transform.position = new Vector3(0, -50, 0);
		popup.m_label = Make<tk2dTextMesh>();
		popup.m_handOffset = new Vector2(10, -20);
		popup.LOWER_MSG_FRAME_POS_Y = -300;
		popup.RETRY_MSG_FRAME_POS_Y = 150;
		// Activation wakes each component in the order it was added, so the popup's Awake sees
		// every field set above.
		popupObject.SetActive(true);
		return popup;
	}

	public static TutorialUI TutorialHand()
	{
		TutorialUI hand = Make<TutorialUI>();
		hand.m_sprite = hand.gameObject.AddComponent<tk2dBaseSprite>();
		return hand;
	}

	public static WeeklyContentUI WeeklyRow()
	{
		// Make wakes the AssetManager, and its Awake registers it as MonoSingleton's Instance.
		AssetManager assets = Make<AssetManager>();
		assets.m_flagSpriteCollection = new tk2dSpriteCollectionData { name = "flags" };
		assets.m_uiSpriteCollection = new tk2dSpriteCollectionData { name = "ui" };
		WeeklyContentUI row = Make<WeeklyContentUI>();
		row.m_sprite = Make<tk2dBaseSprite>();
		row.m_flagSprite = Make<tk2dBaseSprite>();
		row.m_rankLabel = Make<tk2dTextMesh>();
		row.m_nameLabel = Make<tk2dTextMesh>();
		row.m_scoreLabel = Make<tk2dTextMesh>();
		return row;
	}
}
