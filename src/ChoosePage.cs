/*
 * Topic choice page. Each of the four handlers plays the button sound and opens YaoQianPage for
 * its QianPage.TYPE.
 */
using UnityEngine;

using Assets.GamePage;
using Assets.Utils;


public class ChoosePage : Page
{
    public override void OnActiveBefore()
    {

    }
    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Show hides every other page and returns the shake page; its Init keeps the topic until the
    /// shake ends and QianPage opens.
    /// </summary>
    public void OnQian(QianPage.TYPE type)
    {
        SingletonMono<PageCtrl>.Ins.Show<YaoQianPage>().Init(type);
    }

    public void OnShiye()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("游戏内按键音");
        OnQian(QianPage.TYPE.SHIYE);
    }

    public void OnHunyin()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("游戏内按键音");
        OnQian(QianPage.TYPE.HUNYIN);
    }

    public void OnMingriyun()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("游戏内按键音");
        OnQian(QianPage.TYPE.MINGRIYUN);
    }

    public void OnCaiyun()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("游戏内按键音");
        OnQian(QianPage.TYPE.CAIYUN);
    }

}
