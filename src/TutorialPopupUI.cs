/*
 * Shows one tutorial step pointing at a target transform. Show has two modes. With forceClick, it
 * enables the blocking collider and plays an animated hand, which Update moves onto the target
 * plus m_handOffset after a short delay. Without forceClick, a static pointer sprite is lined up
 * with the target's x once and the hand stays hidden. The tutorial type picks the message text and
 * the frame height. Hide clears the target and stops the animation, which halts the follow in
 * Update. It does not hide the objects or turn off the collider.
 */
using UnityEngine;

public class TutorialPopupUI : MonoBehaviour
{
	private const float HAND_UPDATE_DELAY = 0.2f;

	public tk2dSpriteAnimator m_handAnim;
	public tk2dBaseSprite m_frameSprite;
	public tk2dBaseSprite m_pointerSprite;
	public tk2dTextMesh m_label;
	public Collider2D m_collider;

	public Vector2 m_handOffset;
	public float LOWER_MSG_FRAME_POS_Y;
	public float RETRY_MSG_FRAME_POS_Y;

	private Transform m_handTrans;
	private Transform m_targetTrans;
	private float m_time;

	void Awake()
	{
		// Replaces any collider assigned in the Inspector with the one on this object.
		m_collider = GetComponent<Collider2D>();
		m_handTrans = m_handAnim.transform;
	}

	void Update()
	{
		if (m_targetTrans != null && m_handAnim.gameObject.activeSelf)
		{
			// Unscaled time keeps the delay running while Time.timeScale is paused. m_time is
			// never reset here, so once 0.2 seconds have passed the hand follows the target on
			// every frame.
			m_time += Time.unscaledDeltaTime;

			if (m_time >= HAND_UPDATE_DELAY)
			{
				Vector3 pos = m_handTrans.position;

				Vector3 targetPos = m_targetTrans.position;
				pos.x = targetPos.x + m_handOffset.x;
				pos.y = targetPos.y + m_handOffset.y;

				m_handTrans.position = pos;
			}
		}
	}

	public void Show(TUTORIAL_TYPE type, Transform target, bool forceClick)
	{
		m_targetTrans = target;
		m_collider.enabled = forceClick;
		m_time = 0;

		if (forceClick)
		{
			m_pointerSprite.gameObject.SetActive(false);
			m_handAnim.gameObject.SetActive(true);
			// The hand sits at this fixed local position until Update first moves it onto the
			// target.
			m_handAnim.transform.localPosition = new Vector3(-2000, -2000, 0);
			m_handAnim.Play();
		}
		else
		{
			m_pointerSprite.gameObject.SetActive(true);
			m_handAnim.gameObject.SetActive(false);

			Vector3 pos = m_pointerSprite.transform.position;
			Vector3 targetPos = target.position;

			// Only x follows the target. The pointer keeps its own y and z.
			pos.x = targetPos.x;
			m_pointerSprite.transform.position = pos;
		}

		Vector3 msgPos = m_frameSprite.transform.localPosition;

		// A type not listed here leaves the frame height and the label text as they were.
		switch(type)
		{
			case TUTORIAL_TYPE.CLAIM_GIFT:
				msgPos.y = LOWER_MSG_FRAME_POS_Y;
				m_label.text = LocalizationText.GetText("tutorial_claim_gift");
				break;
			
			case TUTORIAL_TYPE.GOTO_GACHA:
				msgPos.y = LOWER_MSG_FRAME_POS_Y;
				m_label.text = LocalizationText.GetText("tutorial_goto_gacha");
				break;

			case TUTORIAL_TYPE.GACHA_BUTTON:
				msgPos.y = LOWER_MSG_FRAME_POS_Y;
				m_label.text = LocalizationText.GetText("tutorial_gacha_button");
				break;

			case TUTORIAL_TYPE.GACHA_RETRY:
				msgPos.y = RETRY_MSG_FRAME_POS_Y;
				m_label.text = LocalizationText.GetText("tutorial_gacha_retry");
				break;
		}

		m_frameSprite.transform.localPosition = msgPos;
	}

	public void Hide()
	{
		m_targetTrans = null;
		m_handAnim.Stop();
	}
}
