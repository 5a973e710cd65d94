/*
 * Cycles a tutorial hand sprite through a fixed list of frame numbers, chosen by the hand type.
 * ShowTutorial picks the frame delay and the list, then starts the cycle. Update advances one
 * frame each time the delay passes in unscaled time. StopTutorial freezes the cycle on the current
 * frame.
 */
using UnityEngine;

public class TutorialUI : MonoBehaviour 
{
	private const float DEFAULT_FRAME_DELAY = 0.35f;
	private const float ATTACK_FRAME_DELAY = 0.1f;
	
	private int[] DEFAULT_HAND_STATES = {1, 2, 3};
	private int[] LEFT_HAND_STATES = {1, 2};
	private int[] RIGHT_HAND_STATES = {1, 3};
	private int[] ATTACK_HAND_STATES = {2, 3};

	public tk2dBaseSprite m_sprite;

	private TUTORIAL_HAND_TYPE m_handType;
	private int m_stateIndex;
	private float m_time;
	private float m_frameDelay;
	private bool m_isActive;

	void Update()
	{
		if (m_isActive)
		{
			// Dividing by the delay makes m_time count frames. Subtracting 1 instead of zeroing
			// keeps the leftover time, and at most one frame advances per Update.
			m_time += Time.unscaledDeltaTime / m_frameDelay;

			if (m_time >= 1)
			{
				NextState();
				m_time -= 1;
			}
		}
	}

	public void StopTutorial()
	{
		m_isActive = false;
	}

	public void ShowTutorial(TUTORIAL_HAND_TYPE type, bool isFast)
	{
		m_time = 0;
		m_frameDelay = DEFAULT_FRAME_DELAY;

		// isFast switches the delay from 0.35 to 0.1 seconds per frame.
		if (isFast)
			m_frameDelay = ATTACK_FRAME_DELAY;

		m_isActive = true;

		m_handType = type;
		ResetState();
	}

	public tk2dBaseSprite Sprite { get { return m_sprite; } }

	private void ResetState()
	{
		// NextState moves the index to 1 before drawing. For the default list {1, 2, 3} the first
		// frame shown is "tutorial02", then 03, 01, 02 and so on. LEFT shows 02, then 01.
		m_stateIndex = 0;
		m_sprite.SetSprite("tutorial01");
		NextState();
	}

	private void NextState()
	{
		// Any hand type other than LEFT, RIGHT or ATTACK uses the default list.
		int[] states = DEFAULT_HAND_STATES;

		switch(m_handType)
		{
			case TUTORIAL_HAND_TYPE.LEFT:
				states = LEFT_HAND_STATES;
				break;

			case TUTORIAL_HAND_TYPE.RIGHT:
				states = RIGHT_HAND_STATES;
				break;

			case TUTORIAL_HAND_TYPE.ATTACK:
				states = ATTACK_HAND_STATES;
				break;
		}

		if (++m_stateIndex == states.Length)
		{
			m_stateIndex = 0;
		}

		// The "00" format pads the frame number, so 3 becomes "tutorial03".
		m_sprite.SetSprite(string.Format("tutorial{0}", states[m_stateIndex].ToString("00")));
	}
}
