/*
 * Loads every AudioClip under the Resources folder named by soundPath into a name-keyed dictionary
 * on Awake, then plays clips by name through static calls on the shared instance. Effects play as
 * one-shot clips and music through one looping AudioSource, both using volumes kept in
 * PlayerPrefs, so playback must come after Awake.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SoundManager : Singleton<SoundManager>
{
    [Serializable]
    public class SoundData
    {
		public string soundName;
		public AudioClip clip;

	   public SoundData(string soundName, AudioClip clip)
	   {
		  this.soundName = soundName;
		  this.clip = clip;
	   }
    }
	
	public static float sfxVolume
	{
		get
		{
			// Read from PlayerPrefs on every access, giving 1 when nothing has been saved.
			return PlayerPrefs.GetFloat("SFXVoulme", 1);
		}
		set
		{
			PlayerPrefs.SetFloat("SFXVoulme", value);
		}
	}
	
	public static float bgmVolume
	{
		get
		{
			return PlayerPrefs.GetFloat("SFXBgm", 1);
		}
		set
		{
			PlayerPrefs.SetFloat("SFXBgm", value);
		}
	}

	AudioSource m_cachedBgmSource;

	/// <summary>
	/// The AudioSource is added on first access, so it exists only after the first playBgm or
	/// setBgmVoulme call.
	/// </summary>
	AudioSource m_bgmSource
	{
		get
		{
			if (m_cachedBgmSource == null) 
			{
				m_cachedBgmSource = gameObject.AddComponent<AudioSource>();
			}

			return m_cachedBgmSource;
		}
	}
	
	public string soundPath = "Sounds/";
	Dictionary<string, AudioClip> m_soundDataList;

	void Awake()
	{
		m_soundDataList = new Dictionary<string, AudioClip>();
		
		AudioClip[] soundAssetList = Resources.LoadAll<AudioClip>(soundPath);
		
		for(int i = 0; i < soundAssetList.Length; ++i)
		{
			// Keys are clip names, so two clips sharing a name make Add throw.
			m_soundDataList.Add(soundAssetList[i].name, soundAssetList[i]);
		}
	}

	// SFX smaple.
	// SoundManager.playSFX("destruction");
	public static void playSFX(string sfxName)
    {
		// A name missing from the dictionary makes the indexer throw KeyNotFoundException.
		AudioSource.PlayClipAtPoint(SoundManager.instance.m_soundDataList[sfxName], Vector2.zero, sfxVolume);
    }

	// BGM smaple.
	// SoundManager.playBgm("background");
	public static float DEF_BGM_REAL_RATE = 0.5f;
	public static void playBgm(string bgmName)
	{
		SoundManager.instance.m_bgmSource.Stop();
		SoundManager.instance.m_bgmSource.clip = SoundManager.instance.m_soundDataList[bgmName];
		SoundManager.instance.m_bgmSource.loop = true;
		// With the default rate of 0.5, a saved volume of 0.8 plays at 0.4.
		SoundManager.instance.m_bgmSource.volume = bgmVolume * DEF_BGM_REAL_RATE;
		SoundManager.instance.m_bgmSource.Play();
	}
	
	public static void setSfxVoulme(float voulme)
	{
		sfxVolume = voulme;
	}
	
	public static void setBgmVoulme(float voulme)
	{
		bgmVolume = voulme;
		
		// Only a playing source is updated; otherwise the next playBgm applies the saved value.
		if (SoundManager.instance.m_bgmSource.isPlaying) 
		{
			SoundManager.instance.m_bgmSource.volume = bgmVolume * DEF_BGM_REAL_RATE;
		}
	}
}
