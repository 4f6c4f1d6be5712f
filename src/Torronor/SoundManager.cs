using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;

namespace Torronor
{
	/// <summary>
	/// Plays looping music and one-shot sounds; the on/off flags are stored in PlayerPrefs.
	/// </summary>
	public class SoundManager : MonoBehaviour {
		// singleton pattern
		public static SoundManager ins;

		// debug on off
		public bool debugLevel = false;

		// list music
		public List<AudioClip> musics;
		// list sound
		public List<AudioClip> sounds;

		// volume sounds
		[Range(0.0f,1.0f)]
		public float volume = 1.0f;
		// volume musics
		[Range(0.0f,1.0f)]
		public float volumeMusic = 1.0f;

		// list musics
		List<AudioSource> musicList = new List<AudioSource>();

		/// <summary>
		/// Reference "Instance" variable
		/// </summary>
		/// <value>The instance.</value>
		public static SoundManager Instance
		{
			get
			{
				if(ins == null)
				{
					// Only finds an existing manager; returns null if none is in the scene.
					ins = FindObjectOfType<SoundManager>();
				}
				
				return ins;
			}
		}

		/// <summary>
		/// Plays the music.
		/// </summary>
		/// <param name="musicName">Music name.</param>
		public void PlayMusic(string musicName){
			PlayMusic(musicName, false);
		}

		/// <summary>
		/// Plays the music.
		/// </summary>
		/// <param name="musicName">Music name.</param>
		/// <param name="isReload">If set to <c>true</c> is reload.</param>
		public void PlayMusic(string musicName, bool isReload){
			// The flag defaults to 0 when unset, so music stays off until MusicOn is called.
			if(!IsMusicOn){
				if(debugLevel){
					Debug.Log(EncryptManager.decode("LSZBAQYNYwAACREQXFoLBU8SHTVWWA49G0ljFB0BFVVhEg5JFEE=") + musicName);
				}
				return;
			}

			// get music clip
			var clipMusic = musics.SingleOrDefault(d => d.name == musicName);
			if(clipMusic == null){
				return;
			}

			// check if reaload overlaps on
			if(musicList.Count > 0 && !isReload){
				foreach (var music in musicList) {
					// music stop
					music.Stop();
				}
			}

			// collect musics by name
			var asMusic = musicList.SingleOrDefault(d => d.name == clipMusic.name);

			// Sources are reused by name, so each track gets at most one child AudioSource.
			if(asMusic != null){
				// check playing already
				if(!asMusic.isPlaying){
					asMusic.Play();
					asMusic.loop = true;
				}
			}else{
				// create game object as users
				GameObject obj = new GameObject(clipMusic.name);
				obj.AddComponent<AudioSource>();
				obj.transform.parent = transform;

				// collect audio component
				AudioSource audioMusic = obj.GetComponent<AudioSource>();
				
				// music play
				audioMusic.clip = clipMusic;
				audioMusic.loop = true;
				// The volume is set only when the source is created, so later changes to
				// volumeMusic do not reach existing tracks.
				audioMusic.volume = volumeMusic;

				// play music
				audioMusic.Play();

				// add list music has play
				musicList.Add(audioMusic);
			}
		}

		public void StopMusic(string music){
			if(musicList.Count > 0){
				var asMusic = musicList.SingleOrDefault(d => d.name == music);

				if(asMusic != null){
					asMusic.Stop();
				}
			}
		}

		/// <summary>
		/// Stops all music.
		/// </summary>
		public void StopAllMusic(){
			if(musicList.Count > 0){
				foreach (var music in musicList) {
					music.Stop();
				}
			}
		}

		// mo nhac
		/// <summary>
		/// Musics the on.
		/// </summary>
		public void MusicOn(){
			PlayerPrefs.SetInt(EncryptManager.decode("GwBdHQs="), 1);
		}

		/// <summary>
		/// Musics the off.
		/// </summary>
		public void MusicOff(){

			// Stops the music now; MusicOn does not restart it, so the caller must play it again.
			StopAllMusic();
			PlayerPrefs.SetInt(EncryptManager.decode("GwBdHQs="), 0);
		}

		/// <summary>
		/// Gets a value indicating whether this music is on.
		/// </summary>
		/// <value><c>true</c> if this instance is music on; otherwise, <c>false</c>.</value>
		public bool IsMusicOn{
			get{
				// A value other than 1, including the unset default of 0, counts as off.
				if(PlayerPrefs.GetInt(EncryptManager.decode("GwBdHQs=")) == 1){
					return true;
				}else{
					return false;
				}
			}
		}

		/// <summary>
		/// Plays the sound.
		/// </summary>
		/// <param name="soundName">Sound name.</param>
		public void PlaySound(string soundName){
			PlaySound(soundName, Vector3.zero, volume);
		}

		/// <summary>
		/// Plays the sound.
		/// </summary>
		/// <param name="soundName">Sound name.</param>
		/// <param name="volume">Volume.</param>
		public void PlaySound(string soundName, float volume){
			PlaySound(soundName, Vector3.zero, volume);
		}
		
		/// <summary>
		/// Plays the sound.
		/// </summary>
		/// <param name="soundName">Sound name.</param>
		/// <param name="position">Position.</param>
		/// <param name="volume">Volume.</param>
		public void PlaySound(string soundName, Vector3 position, float volume){
			// check music on
			if(!IsSoundOn){
				if(debugLevel){
					Debug.Log(EncryptManager.decode("LSZBAQYNYwAACREQXFoLBU8SHTVWWA49G0l9DhsGElVhEg5JFEE=") + soundName);
				}
				return;
			}

			// get sound
			var soundClip = sounds.SingleOrDefault(d => d.name == soundName);
			// play sound at position
			AudioSource.PlayClipAtPoint(soundClip, position, volume);
		}

		/// <summary>
		/// Soundons this instance.
		/// </summary>
		public void SoundOn(){
			PlayerPrefs.SetInt(EncryptManager.decode("BRpbGgw="), 1);
		}

		/// <summary>
		/// Soundoffs this instance.
		/// </summary>
		public void SoundOff(){
			PlayerPrefs.SetInt(EncryptManager.decode("BRpbGgw="), 0);
		}

		/// <summary>
		/// Gets a value indicating whether this sound is on.
		/// </summary>
		/// <value><c>true</c> if this instance is sound on; otherwise, <c>false</c>.</value>
		public bool IsSoundOn{
			get{
				if(PlayerPrefs.GetInt(EncryptManager.decode("BRpbGgw=")) == 1){
					return true;
				}else{
					return false;
				}
			}
		}
	}
}
