/*
 * Main menu layer. Start loads build scene 1 and About switches to AboutLayer; both play the
 * button sound first.
 */
using UnityEngine;

using Assets.Utils;
using Assets.GameLayer;
public class MainLayer : Layer
{
    // Use this for initialization
    public void Start()
    {
    }
    public void OnStartGame()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("游戏内按键音");
        Application.LoadLevel(1);

    }
    public void OnAbout()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("游戏内按键音");
        SingletonMono<LayerCtrl>.Ins.Show<AboutLayer>();
    }
}
