/*
 * Runs one persistent manager object that holds a single AudioSource for the looping music track
 * and one extra AudioSource per one-shot clip. Music and sound settings are stored in PlayerPrefs
 * as integers from 0 to 100, default 100, and are divided by 100 to give volume. Each frame,
 * Update starts or pauses the loop according to playedLoop and the music setting, then destroys
 * finished one-shot sources, or all of them when sound is 0. DefaultMusicManager must be called
 * first, since it creates the static loop source and manager object the other methods use.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour {
	
	static MusicManager defaultMusicManager;
	static GameObject musicManagerObject;
	protected bool playedLoop;
	protected AudioClip loopMusic;
	protected ArrayList musicManagerSoundComponent = new ArrayList();
	static AudioSource loopMusicManagerSoundComponent;
	
	public int getActivateMusic(){		
		return PlayerPrefs.GetInt("music_activate", 100);
	}
	public void setActivateMusic(int _activateMusic){
		PlayerPrefs.SetInt("music_activate", _activateMusic);
		// A setting of 50 gives volume 0.5; 0 silences the loop at once.
		loopMusicManagerSoundComponent.volume = _activateMusic/100.0f;
		PlayerPrefs.Save();
		// This only raises the flag; Update starts the actual playback on its next frame.
		if(_activateMusic > 0) playLoop();
	}	
	public int getActivateSound(){		
		return PlayerPrefs.GetInt("sound_activate", 100);
	}
	public void setActivateSound(int _activateSound){
		PlayerPrefs.SetInt("sound_activate", _activateSound);
		PlayerPrefs.Save();
	}	
	public void playLoop(){
		playedLoop = true;
	}
	public void pauseLoop(){
		playedLoop = false;
	}
	public void playMusic(AudioClip _music){
		bool isPlaying = false;
		foreach(AudioSource musicSoundComponent in musicManagerSoundComponent){					
			// A clip is skipped only when a source already holding it has played past 0.1 s, so
			// requests within that first 0.1 s start another copy.
			if(musicSoundComponent.clip == _music && musicSoundComponent.time > 0.1f) isPlaying = true;
		}
		if(!isPlaying){
			// New sources go on the shared manager object, so they survive scene loads along with
			// it.
			var audioSoundComponent = musicManagerObject.AddComponent(typeof(AudioSource)) as AudioSource;
			audioSoundComponent.clip = _music;
			audioSoundComponent.Play();
			audioSoundComponent.volume = getActivateSound()/100.0f;
			musicManagerSoundComponent.Add(audioSoundComponent);
		}
	}
	
	public void Awake () {
		// Awake runs inside AddComponent, before the loop source exists, so it only loads the
		// clip.
		loopMusic = Resources.Load("Sounds/Music_Loop_Wisps_Of_Whorls") as AudioClip;
		playedLoop = false;
	}
	
	public void Update () {			
		// The loop plays only while both the flag is set and the music setting is above 0.
		if(playedLoop && getActivateMusic() > 0){			
			if(!loopMusicManagerSoundComponent.isPlaying){
				loopMusicManagerSoundComponent.clip = loopMusic;
				loopMusicManagerSoundComponent.Play();
				loopMusicManagerSoundComponent.volume = getActivateMusic()/100.0f;
			}
		}else {
			if(loopMusicManagerSoundComponent.isPlaying)
				loopMusicManagerSoundComponent.Pause();
		}
		
		// Sources to drop are collected first and removed after the loop, because the list cannot
		// change while it is enumerated.
		var destroyMusicSoundComponent = new ArrayList();
		if(getActivateSound() > 0){
			foreach(AudioSource musicSoundComponent in musicManagerSoundComponent){
				if(!musicSoundComponent.isPlaying){
					Destroy(musicSoundComponent);
					destroyMusicSoundComponent.Add(musicSoundComponent);
				}
			}	
		}
		else{
			// With sound set to 0, every one-shot source is paused and destroyed, even mid-clip.
			foreach(AudioSource musicSoundComponent in musicManagerSoundComponent){
				musicSoundComponent.Pause();
				Destroy(musicSoundComponent);
				destroyMusicSoundComponent.Add(musicSoundComponent);
			}
		}
		
		foreach(AudioSource musicSoundComponent in destroyMusicSoundComponent){
			musicManagerSoundComponent.Remove(musicSoundComponent);
		}
		
	}
	
	public static MusicManager DefaultMusicManager()
    {
        // Set up defaults
		if (!defaultMusicManager)
        {
			musicManagerObject = new GameObject("Default Music Manager");
            defaultMusicManager = musicManagerObject.AddComponent(typeof(MusicManager)) as MusicManager;
            loopMusicManagerSoundComponent = musicManagerObject.AddComponent(typeof(AudioSource)) as AudioSource;
        }
		DontDestroyOnLoad(musicManagerObject);
        return defaultMusicManager;
    }
}
