/*
 * Plays background music and one-shot effects from clips loaded under Resources/Sound, looked up
 * by clip name. It owns two AudioSources, one for music and one for effects, so an effect does not
 * cut the music. While m_isBGPlay is set, Update notices when the music has stopped and starts a
 * different track, chosen from the same four names MainCtrl picks from.
 */
using System.Collections.Generic;
using UnityEngine;

using Assets.Utils;
public class SoundMgr : SingletonMono<SoundMgr>
{
    /// <summary>
    /// Built once in Awake. Clip names must be unique, because Add throws on a duplicate name.
    /// </summary>
    Dictionary<string, AudioClip> _soundDictionary;  //保存所有的Sound数据

    public AudioClip[] audioArray;

    AudioSource[] audioSources;  //对应的音源

    private AudioSource bgAudioSource;
    private AudioSource audioSourceEffect;
    public bool m_isBGPlay;

    /// <summary>
    /// Takes every clip under Resources/Sound by name, adds the music and effect sources, and keeps
    /// the object across scene loads, since the music is started only once.
    /// </summary>
    private void Awake()
    {
        audioArray = Resources.LoadAll<AudioClip>("Sound");
        _soundDictionary = new Dictionary<string, AudioClip>();
        foreach (AudioClip clip in audioArray)
        {
            _soundDictionary.Add(clip.name, clip);
        }
        audioSources = new AudioSource[] { gameObject.AddComponent<AudioSource>(), gameObject.AddComponent<AudioSource>() };
        bgAudioSource = audioSources[0];
        audioSourceEffect = audioSources[1];
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        if (bgAudioSource.isPlaying == false && m_isBGPlay == true)
        {
            int index = Singleton<MainCtrl>.Ins.m_BGMIndex;
            // Rerolls until the index differs from the track just played; e.g. after track 2 it
            // yields 1, 3 or 4. Range(1, 5) on ints returns 1 to 4.
            while (index == Singleton<MainCtrl>.Ins.m_BGMIndex)
            {
                index = UnityEngine.Random.Range(1, 5);
            }
            Singleton<MainCtrl>.Ins.m_BGMIndex = index;
            PlayBG("游戏背景音乐0" + index);
        }
    }
    //播放背景 
    public void PlayBG(string audioName)
    {
        m_isBGPlay = true;
        if (_soundDictionary.ContainsKey(audioName))
        {

            bgAudioSource.clip = _soundDictionary[audioName];
            bgAudioSource.Play();
        }
    }

    public void StopBG(string audioName)
    {
        // Cleared first so that Update does not start a new track after the Stop.
        m_isBGPlay = false;
        if (_soundDictionary.ContainsKey(audioName))
        {

            bgAudioSource.clip = _soundDictionary[audioName];
            bgAudioSource.Stop();
        }
    }
    //播放音效
    public void PlayAudioEffect(string audioEffectName)
    {
        // Unknown names are ignored. The effect source holds one clip, so a new effect replaces
        // one that is still playing.
        if (_soundDictionary.ContainsKey(audioEffectName))
        {
            audioSourceEffect.clip = _soundDictionary[audioEffectName];
            audioSourceEffect.Play();
        }
    }

}
