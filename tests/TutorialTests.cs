/*
 * Tests the tutorial popup and the animated tutorial hand. The popup is shown for a target placed
 * at (50, 80, 0) in the constructor. With a forced click it enables its collider, plays the hand
 * and keeps the hand at an offset from the target until hidden; without one the hand is hidden and
 * a pointer sprite takes the target's x. Each tutorial type sets its own message and frame height,
 * and hand frames are sampled by stepping the engine a fixed time.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	private readonly TutorialPopupUI m_popup = Scenes.TutorialPopup();
	/// <summary>
	/// Only this transform's position is used, so any component serves as the target.
	/// </summary>
	private readonly Transform m_target = Scenes.Make<CirclePlacer>().transform;

	public TutorialTests()
	{
		m_target.position = new Vector3(50, 80, 0);
	}

	[Fact]
	public void ForcedClickParksHandThenFollowsTarget()
	{
		m_popup.Show(TUTORIAL_TYPE.CLAIM_GIFT, m_target, true);

		Assert.True(m_popup.m_collider.enabled);
		Assert.True(m_popup.m_handAnim.Playing);
		Assert.Equal("Tap here to claim your gift", m_popup.m_label.text);
		Assert.Equal(-300, m_popup.m_frameSprite.transform.localPosition.y);
		// The hand waits parked at x = -2000, then sits at the target plus (10, -20): (50, 80)
		// gives (60, 60), and a target at the origin gives (10, -20) on the next step.
		Scenes.Play(0.15f);
		Assert.Equal(-2000, m_popup.m_handAnim.transform.localPosition.x);
		Scenes.Play(0.05f);
		Assert.Equal(new Vector3(60, 60, 0), m_popup.m_handAnim.transform.position);
		m_target.position = new Vector3(0, 0, 0);
		Scenes.Play(0.05f);
		Assert.Equal(new Vector3(10, -20, 0), m_popup.m_handAnim.transform.position);

		// After Hide the hand neither follows the target nor plays.
		m_popup.Hide();
		m_target.position = new Vector3(90, 90, 0);
		Scenes.Play(0.05f);
		Assert.Equal(new Vector3(10, -20, 0), m_popup.m_handAnim.transform.position);
		Assert.False(m_popup.m_handAnim.Playing);
	}

	[Fact]
	public void PointerTakesTargetXAndEachTypeItsMessageAndFrame()
	{
		m_popup.Show(TUTORIAL_TYPE.GACHA_RETRY, m_target, false);
		Assert.False(m_popup.m_collider.enabled);
		Assert.False(m_popup.m_handAnim.gameObject.activeSelf);
		// The pointer takes the target's x of 50, while its y is -50 rather than the target's 80.
		Assert.Equal(new Vector3(50, -50, 0), m_popup.m_pointerSprite.transform.position);
		Assert.Equal("Tap to summon again", m_popup.m_label.text);
		Assert.Equal(150, m_popup.m_frameSprite.transform.localPosition.y);

		m_popup.Show(TUTORIAL_TYPE.GOTO_GACHA, m_target, false);
		Assert.Equal("Tap here to get new heroes", m_popup.m_label.text);
		m_popup.Show(TUTORIAL_TYPE.GACHA_BUTTON, m_target, false);
		Assert.Equal("Tap the button to summon a hero -300", m_popup.m_label.text + " " + m_popup.m_frameSprite.transform.localPosition.y);
	}

	/// <summary>
	/// Records the sprite name on show and after each of three frames of the given length, four
	/// names in all.
	/// </summary>
	private static string Frames(TutorialUI hand, TUTORIAL_HAND_TYPE type, bool isFast, float frame)
	{
		hand.ShowTutorial(type, isFast);
		string frames = hand.Sprite.spriteName;
		for (int i = 0; i < 3; i++)
		{
			Engine.PlayFrame(frame);
			frames += " " + hand.Sprite.spriteName;
		}
		return frames;
	}

	[Fact]
	public void HandCyclesFramesByTypeAndSpeedUntilStopped()
	{
		TutorialUI hand = Scenes.TutorialHand();

		// At 0.35 seconds per frame LEFT and RIGHT alternate with tutorial01, fast ATTACK
		// alternates at 0.1, and DEFAULT cycles 02, 03, 01 with 2-second frames but shows each
		// frame twice with 0.2-second frames.
		Assert.Equal("tutorial02 tutorial01 tutorial02 tutorial01", Frames(hand, TUTORIAL_HAND_TYPE.LEFT, false, 0.35f));
		Assert.Equal("tutorial03 tutorial01 tutorial03 tutorial01", Frames(hand, TUTORIAL_HAND_TYPE.RIGHT, false, 0.35f));
		Assert.Equal("tutorial03 tutorial02 tutorial03 tutorial02", Frames(hand, TUTORIAL_HAND_TYPE.ATTACK, true, 0.1f));
		Assert.Equal("tutorial02 tutorial03 tutorial01 tutorial02", Frames(hand, TUTORIAL_HAND_TYPE.DEFAULT, false, 2));
		Assert.Equal("tutorial02 tutorial02 tutorial03 tutorial03", Frames(hand, TUTORIAL_HAND_TYPE.DEFAULT, false, 0.2f));

		// After stopping, the sprite stays on tutorial03 however long time runs.
		hand.StopTutorial();
		Scenes.Play(1);
		Assert.Equal("tutorial03", hand.Sprite.spriteName);
	}
}
