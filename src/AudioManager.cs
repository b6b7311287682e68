using UnityEngine;

/// <summary>
/// Plays single sounds and lowers pitch with the time scale. Its children "TutorialAudioPlayer" and "Soundtrack"
/// come from the scene.
/// </summary>
public class AudioManager : MonoBehaviour {
	public static AudioManager Instance { get; private set; }

	void Awake() {
		Instance = this;
	}

	public void PlaySingleSound(GameObject caller, GameObject sound, float volume) {
		AudioSource source = sound.GetComponent<AudioSource>();
		source.volume = volume;
		source.Play();
	}

	/// <summary>
	/// Scales the source's pitch by Time.timeScale, so a slowed game sounds lower.
	/// </summary>
	public AudioSource TimeShellPitchDrop(AudioSource source) {
		source.pitch *= Time.timeScale;
		return source;
	}
}
