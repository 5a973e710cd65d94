using UnityEngine;

public class AudioManager : MonoSingleton<AudioManager>
{
	// One clip for each SFX, in its order.
	public AudioClip[] m_sfxClips;

	private AudioSource m_audioSource;

	protected override void Awake()
	{
		base.Awake();
		m_audioSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlaySFX(SFX sfx)
	{
		m_audioSource.PlayOneShot(m_sfxClips[(int)sfx]);
	}
}
