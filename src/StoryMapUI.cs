/*
 * Builds and drives the story level map. InitStoryMapUI must run first: it hooks the press,
 * release and click events of every button and creates a link sprite between each pair of
 * neighbouring buttons. SetStoryMapData then works out each level's status from the player's
 * progress and unlocked hero count, pushes it into the buttons and shows or hides the links.
 * Clicking an open level calls MoveCursorToLevel, which moves the highlight and a bobbing pointer
 * onto that button. Clicking a locked or unavailable level opens the info menu instead. The
 * selection getters only work after MoveCursorToLevel has set m_selectedButton.
 */
using UnityEngine;
using DG.Tweening;

public class StoryMapUI : UIBase
{
	private const float LEVEL_POINTER_OFFSET = 25f;
	private const float LEVEL_POINTER_DURATION = 0.4f;

	public GameObject m_levelLinkPrefab;
	public Transform m_levelButtonRoot;
	public tk2dBaseSprite m_levelPointer;
	public tk2dBaseSprite m_highlight;
	public StoryLevelButton[] m_levelButtons;

	private StoryData m_storyData;
	private tk2dSlicedSprite[] m_linkSprites;
	private StoryLevelButton m_selectedButton;
	private Tweener m_pointerTweener;

	public void InitStoryMapUI()
	{
		// There is one link fewer than there are buttons. Link i-1 joins button i-1 to button i.
		m_linkSprites = new tk2dSlicedSprite[m_levelButtons.Length - 1];
		for (int i=0; i<m_levelButtons.Length; i++)
		{
			tk2dUIItem item = m_levelButtons[i].GetComponent<tk2dUIItem>();
			
			item.sendMessageTarget = gameObject;
			item.OnDownUIItem += ButtonDown;
			item.OnUpUIItem += ButtonUp;
			item.OnClickUIItem += LevelButtonClicked;

			if (i > 0)
			{
				int prevIndex = i - 1;

				// Each link starts at the earlier button, is turned toward the later one and is
				// stretched to their distance. For buttons at (0, 0) and (30, 40), that gives
				// about 53.13 degrees and a width of 50.
				GameObject link = Instantiate(m_levelLinkPrefab, m_levelButtonRoot);
				m_linkSprites[prevIndex] = link.GetComponent<tk2dSlicedSprite>();
				m_linkSprites[prevIndex].transform.localPosition = m_levelButtons[prevIndex].transform.localPosition;

				Vector2 diff = m_levelButtons[i].transform.localPosition - m_levelButtons[prevIndex].transform.localPosition;
				float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;

				UIUtils.SetRotation(m_linkSprites[prevIndex].transform, angle);

				UIUtils.SetSlicedSpriteWidth(m_linkSprites[prevIndex], diff.magnitude);
			}
		}
	}

	public void SetStoryMapData(StoryData story)
	{
		m_storyData = story;

		// Progress counts cleared levels, so it is also the index of the next playable level.
		int progress = Singleton<PlayerData>.Instance.GetLevelProgress(story.m_id);
		int heroes = Singleton<PlayerData>.Instance.GetAllUnlockedHeroCount();

		for (int i=0; i<m_levelButtons.Length; i++)
		{
			LEVEL_STATUS status = LEVEL_STATUS.NOT_AVAILABLE;

			// If the hero requirement isn't met the level is NOT_AVAILABLE, whatever the progress.
			// Otherwise, with progress 2, levels 0 and 1 are COMPLETED, level 2 is UNLOCKED and
			// the rest are LOCKED.
			if (heroes >= story.GetUnlockRequirement(i))
			{
				status = LEVEL_STATUS.LOCKED;
				
				if (i < progress)
					status = LEVEL_STATUS.COMPLETED;
				else if (i == progress)
					status = LEVEL_STATUS.UNLOCKED;
			}

			if (i > 0)
			{ 
				int prevIndex = i-1;

				if (status == LEVEL_STATUS.LOCKED || status == LEVEL_STATUS.NOT_AVAILABLE)
				{
					// A link leading into a blocked level is still shown if that level's index is
					// within progress. For example, level 2 with progress 2 but too few heroes is
					// NOT_AVAILABLE, yet its link stays visible.
					bool linkShow = i <= progress;
					m_linkSprites[prevIndex].gameObject.SetActive(linkShow);
				}
				else
				{
					m_linkSprites[prevIndex].gameObject.SetActive(true);
				}
			}

			// This reads story.m_levelList for every button index, so the list needs at least as
			// many entries as there are buttons.
			m_levelButtons[i].SetLevelData(story.m_levelList[i], status);
		}
	}

	public void UpdateStoryMapData()
	{
		// This reuses the story from the last SetStoryMapData call, so that call must have
		// happened first.
		SetStoryMapData(m_storyData);
	}

	public void MoveCursorToLevel(int levelIndex)
	{
		// Stops the previous bobbing tween so two loops don't drive the pointer at once.
		ResetPointer();

		m_selectedButton = m_levelButtons[levelIndex];
		Vector3 pos = m_selectedButton.transform.localPosition;
		
		m_highlight.transform.localPosition = pos;

		// The pointer starts 5 units below the button and then bobs upward 25 units relative to
		// that point, looping yoyo every 0.4 seconds forever. So it swings between y-5 and y+20 of
		// the button.
		pos.y -= 5f;
		m_levelPointer.transform.localPosition = pos;

		m_pointerTweener = m_levelPointer.transform.DOLocalMoveY(LEVEL_POINTER_OFFSET, LEVEL_POINTER_DURATION)
			.SetRelative(true)
			.SetEase(Ease.Linear)
			.SetLoops(-1, LoopType.Yoyo);

		if (m_selectedButton.LevelData.m_levelType == LEVEL_TYPE.BOSS_FIGHT)
		{
			UIUtils.SetScale(m_highlight, 1.5f);
		}
		else
		{
			UIUtils.SetScale(m_highlight, 1f);
		}
	}

	public void ResetPointer()
	{
		if (m_pointerTweener != null && m_pointerTweener.IsPlaying())
		{
			m_pointerTweener.Kill();
			m_pointerTweener = null;
		}
	}

	public int GetMostRecentLevelIndex()
	{
		// The first UNLOCKED button wins and ends the loop. Until one is found, completed keeps
		// the index of the latest COMPLETED button seen. Statuses C, C, U, L give 2. C, C, C gives
		// 2. All L gives the fallback 0.
		int unlocked = -1;
		int completed = -1;

		for (int i=0; i<m_levelButtons.Length; i++)
		{
			if (m_levelButtons[i].LevelStatus == LEVEL_STATUS.UNLOCKED)
			{
				unlocked = i;
				break;
			}
			else if (m_levelButtons[i].LevelStatus == LEVEL_STATUS.COMPLETED)
			{
				completed = i;
			}
		}

		if (unlocked >= 0)
		{
			return unlocked;
		}
		else if (completed >= 0)
		{
			return completed;
		}

		Debug.Log("Failed to find most recent level index!");

		return 0;
	}

	public LEVEL_STATUS GetSelectedLevelStatus()
	{
		// m_selectedButton is null until MoveCursorToLevel has run.
		return m_selectedButton.LevelStatus;
	}

	public LevelData GetSelectedLevelData()
	{
		return m_selectedButton.LevelData;
	}

	public LEVEL_STATUS GetLevelStatus(int levelIndex)
	{
		return m_levelButtons[levelIndex].LevelStatus;
	}

	public StoryLevelButton GetLevelButton(int index)
	{
		return m_levelButtons[index];
	}

	private void LevelButtonClicked(tk2dUIItem item)
	{
		StoryLevelButton button = item.GetComponent<StoryLevelButton>();

		if (button.LevelStatus == LEVEL_STATUS.LOCKED)
		{
			// A LOCKED level opens the info menu with 0. A NOT_AVAILABLE level passes its hero
			// requirement instead. Any other status moves the cursor onto the level.
			MenuManager.Instance.ShowStoryLevelInfoMenu(0);
		}
		else if (button.LevelStatus == LEVEL_STATUS.NOT_AVAILABLE)
		{
			MenuManager.Instance.ShowStoryLevelInfoMenu(m_storyData.GetUnlockRequirement(button.LevelData.m_levelIndex));
		}
		else
	 	{
			MoveCursorToLevel(button.LevelData.m_levelIndex);
		}
	}
}
