// Stand-in for the audio toolkit's AudioController: it plays nothing, logs what it would play and
// keeps the music and whether audio is paused.
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public string music;
	public bool paused;

	public static AudioController Instance
	{
		get
		{
			AudioController[] found = FindObjectsOfType<AudioController>();
			return found.Length > 0 ? found[0] : null;
		}
	}

	public static void Play(string name) { Debug.Log("audio: " + name); }

	public static void PlayMusic(string name)
	{
		Debug.Log("music: " + name);
		if (Instance != null) Instance.music = name;
	}

	public static void PauseAll()
	{
		Debug.Log("audio: paused");
		Instance.paused = true;
	}

	public static void UnpauseAll()
	{
		Debug.Log("audio: resumed");
		Instance.paused = false;
	}
}
