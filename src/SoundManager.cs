using UnityEngine;

/// <summary>
/// Plays the sound effects and the background music; kept across scene loads.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager Instance;

	public AudioClip[] se = new AudioClip[11];
	public AudioClip[] bgm = new AudioClip[3];

	AudioSource seSource;
	AudioSource bgmSource;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad(gameObject);
		seSource = gameObject.AddComponent<AudioSource>();
		bgmSource = gameObject.AddComponent<AudioSource>();
	}

	// An effect plays once over whatever already plays.
	public void PlaySE (int num) {
		seSource.PlayOneShot(se[num]);
	}

	// The track loops, in place of the one before.
	public void PlayBGM (int num) {
		bgmSource.clip = bgm[num];
		bgmSource.loop = true;
		bgmSource.Play();
	}
}
