/*
 * Shake screen between ChoosePage and QianPage. Each frame Update shows m_Ok when GameDataSet
 * allows a draw; otherwise it shows m_NotOk and a countdown of the 180-second wait, whose elapsed
 * part MainMenu.Update advances. OnYaoQian uses up the draw, counts it, plays the shake animation
 * and after three seconds shows QianPage with the topic that Init stored.
 */
using UnityEngine;
using System.Collections;
using Assets.Utils;
using Assets.GamePage;
using UnityEngine.UI;

public class YaoQianPage : Page
{
    public QianPage.TYPE m_Type;

    //摇签完毕
    public GameObject m_Ok;
    //没有摇签
    public GameObject m_NotOk;

    //摇签时间
    public Text m_TimeText;

    //动画器
    public Animator m_Ani;

    public override void OnActiveBefore()
    {

    }
    public void Init(QianPage.TYPE type)
    {
        m_Type = type;

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {
        if (GameDataSet.Ins.m_CanChouQian)
        {
            m_Ok.SetActive(true);
            m_NotOk.SetActive(false);
        }
        else
        {
            m_Ok.SetActive(false);
            m_NotOk.SetActive(true);
            // Remaining seconds; e.g. 45.5 s elapsed gives 134.5, so hour 0, min 2, sec 14 and the
            // text "0:02:14".
            float time = 180;
            time -= GameDataSet.Ins.m_ChouQianTime;
            int hour = (int)(time / (60 * 60));
            int min = (int)((time - hour * 60 * 60) / 60);
            int sec = (int)(time - hour * 60 * 60 - min * 60);
            m_TimeText.text = hour + ":" + GetTimeDis(min) + ":" + GetTimeDis(sec);
        }
    }

    /// <summary>
    /// Pads to two digits: 7 gives "07" and 14 stays "14"; the hour is not padded.
    /// </summary>
    private string GetTimeDis(int time)
    {
        string dis = string.Empty;
        if (time < 10)
        {
            dis = "0" + time;
        }
        else
        {
            dis = time + "";
        }
        return dis;
    }

    /// <summary>
    /// 摇签
    /// </summary>
    public void OnYaoQian()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("签筒摇晃音效");
        // Blocking the draw here makes Update switch to the countdown view and lets
        // MainMenu.Update start counting the 180 s.
        GameDataSet.Ins.m_CanChouQian = false;
        GameDataSet.Ins.m_QianCount++;
        StartCoroutine(Wait());
    }

    public IEnumerator Wait()
    {
        m_Ani.Play("YaoQian");
        m_Ani.speed = 1.66666666f;
        GameDataSet.Ins.m_CanChouQian = false;
        yield return new WaitForSeconds(3);
        // Show hides this page and the others, then QianPage draws and shows a lot for the stored
        // topic.
        SingletonMono<PageCtrl>.Ins.Show<QianPage>().Init(m_Type);
    }

    /// <summary>
    /// 返回
    /// </summary>
    public void OnReturn()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("游戏内按键音");
        SingletonMono<PageCtrl>.Ins.Show<ChoosePage>();
    }
}
