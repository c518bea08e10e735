/*
 * Plays a one-shot digging sound at random intervals of 1.2 to 2 seconds, only while sound is on
 * and MineManager reports mining.
 */
using UnityEngine;

public class MineAudio : MonoBehaviour {
	public float deltaTime;
	public float intervalTime;
	public AudioSource music; 
	public AudioClip clip;
	public static string MUSIC_DIR = "Music/ogg格式/";
	
	
	public virtual void Start () {
		intervalTime = Random.Range(1.2f, 2f);
		music = (AudioSource)this.gameObject.GetComponent(typeof(AudioSource));
		clip = Resources.Load(MUSIC_DIR + "3矿厂/1挖矿/挖矿3") as AudioClip;
		music.loop = false;
	}
	
	
	public virtual void Update () {
		// The timer keeps counting while the sound is blocked, so the clip plays on the first
		// frame that mining resumes after the interval has passed.
		deltaTime += Time.deltaTime;
		if(GameGlobal.g_statistics.m_SoundOn != 0 && intervalTime <= deltaTime && MineManager.isMining ()){
			intervalTime = Random.Range(1.2f, 2f);
			music.clip = clip;
			music.Play();
			deltaTime = 0;
			music.loop = false;
		}
	}
}
