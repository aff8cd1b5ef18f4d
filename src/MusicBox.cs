using UnityEngine;

/// <summary>
/// One lasting music player. The tracks are blank placeholder clips.
/// </summary>
public class MusicBox : MonoBehaviour {
	private static MusicBox instance;
	public AudioSource source;
	public AudioClip menuTrack;
	public AudioClip miniGameTrack;
	
	public static MusicBox Get()
	{
		if(!instance)
		{
			instance = new GameObject("MusicBox").AddComponent<MusicBox>();
			instance.source = instance.gameObject.AddComponent<AudioSource>();
			instance.source.loop = true;
			instance.menuTrack = Resources.Load("MenuTrack", typeof(AudioClip)) as AudioClip;
			instance.miniGameTrack = Resources.Load("MiniGameTrack", typeof(AudioClip)) as AudioClip;
			DontDestroyOnLoad(instance.gameObject);
		}
		return instance;
	}
	
	// Applies the saved music volume.
	public static void SetVolumes()
	{
		Get().source.volume = PlayerPrefs.GetFloat("musicVolume", 1);
	}
	
	public static void PlayMenuTrack()
	{
		Get().PlayTrack(Get().menuTrack);
	}
	
	public static void PlayMiniGameTrack()
	{
		Get().PlayTrack(Get().miniGameTrack);
	}
	
	// A track already playing goes on rather than restarting.
	public virtual void PlayTrack(AudioClip track)
	{
		if(source.clip == track && source.isPlaying)
			return;
		source.clip = track;
		source.Play();
	}
}
