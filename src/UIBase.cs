/*
 * A shared base for tk2d-driven UI screens that gives buttons press feedback. ButtonDown shrinks
 * the button, plays a click sound and enlarges its BoxCollider2D. ButtonUp restores the collider
 * and springs the button back to full size. The Dimmed variants tint the sprite instead.
 * TriggerDelayedCallback blocks all tk2d input for the length of the release tween before running
 * an action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public abstract class UIBase : MonoBehaviour
{
	protected const float BUTTON_DOWN_DURATION = 0.1f;
	protected const float SCALE_DURATION = 0.2f;
	protected const float BUTTON_OUT_BACK_EASE = 4.0f;
	
	protected static Vector3 BUTTON_DOWN_SCALE = new Vector3(0.85f, 0.85f, 0.85f);
	protected static Vector3 BUTTON_UP_SCALE = Vector3.one;

	private BoxCollider2D m_btnCollider;
	private Vector2 m_defaultColliderSize;
	private Dictionary<tk2dUIItem, Sequence> m_btnTweenDict;

	public virtual void ButtonDown(tk2dUIItem item)
	{
		// Only one pressed collider and its original size are stored, so ButtonUp restores the
		// last button pressed.
		m_btnCollider = item.GetComponent<BoxCollider2D>();

		if (m_btnCollider != null)
		{
			Vector2 size = m_defaultColliderSize = m_btnCollider.size;			
			// The collider grows by 2 - 0.85 = 1.15 while the visual shrinks to 0.85, so a (100,
			// 40) collider becomes (115, 46). This keeps the press area at least as large as
			// before.
			size.x *= (2f-BUTTON_DOWN_SCALE.x);
			size.y *= (2f-BUTTON_DOWN_SCALE.y);

			m_btnCollider.size = size;
		}
		else
		{
			Debug.LogWarning(item.name + " doesn't has BoxCollider2D component!");
		}

		item.transform.DOScale(BUTTON_DOWN_SCALE, BUTTON_DOWN_DURATION).SetEase(Ease.OutQuad);
		
		MonoSingleton<AudioManager>.Instance.PlaySFX(SFX.UI_BUTTON_CLICK);
	}

	public virtual void ButtonUp(tk2dUIItem item)
	{
		if (m_btnCollider != null)
		{
			m_btnCollider.size = m_defaultColliderSize;
			m_btnCollider = null;
		}

		// SetUpdate(true) lets the release tween run even while Time.timeScale is zero.
		item.transform.DOScale(BUTTON_UP_SCALE, SCALE_DURATION).SetEase(Ease.OutBack, BUTTON_OUT_BACK_EASE).SetUpdate(true);
	}

	public virtual void ButtonDownDimmed(tk2dUIItem item)
	{
		tk2dBaseSprite sprite = item.GetComponent<tk2dBaseSprite>();
		sprite.color = Color.gray;

		MonoSingleton<AudioManager>.Instance.PlaySFX(SFX.UI_BUTTON_CLICK);
	}

	public virtual void ButtonUpDimmed(tk2dUIItem item)
	{
		tk2dBaseSprite sprite = item.GetComponent<tk2dBaseSprite>();
		sprite.color = Color.white;
	}

	protected void TriggerDelayedCallback(System.Action func)
	{
		StartCoroutine(TriggerCallbackCoroutine(func));
	}

	private IEnumerator TriggerCallbackCoroutine(System.Action func)
	{
		// Input stays off for SCALE_DURATION real seconds, the same length as the release tween,
		// and is turned back on only after func has returned.
		tk2dUIManager.Instance.InputEnabled = false;

		yield return CoroutineUtil.WaitForRealSeconds(SCALE_DURATION);

		func();

		tk2dUIManager.Instance.InputEnabled = true;
	}
}
