/*
 * Shared settings object. Constructing it picks a random music track from 1 to 4 and starts it
 * through SoundMgr.
 */
using UnityEngine;

using Assets.Utils;

public class MainCtrl : Singleton<MainCtrl>
{
    public int m_LayerIndex;
    public int m_BGIndex;
    public int m_BGMIndex;
    public AchievementAsset AchAsset;

    public MainCtrl()
    {
        m_BGMIndex = UnityEngine.Random.Range(1, 5);
        SingletonMono<SoundMgr>.Ins.PlayBG("游戏背景音乐0" + m_BGMIndex);
    }
}
