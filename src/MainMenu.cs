/*
 * Startup for the page scene and keeper of the draw cooldown. Awake points PageCtrl at
 * Resources/Page under m_PageParentRect, registers three pages, hides them and opens ChoosePage,
 * which both branches of the m_LayerIndex check do. Update advances the cooldown, pausing saves
 * through ResConvCtrl, and OnGameOver returns to ChoosePage.
 */
using UnityEngine;
using Assets.GamePage;
using Assets.GameLayer;


using Assets.Utils;
public class MainMenu : SingletonMono<MainMenu>
{
    public Camera m_SceneCamera;
    public Camera m_UICamera;
    public RectTransform m_PageParentRect;

    private void Awake()
    {
        SingletonMono<PageCtrl>.Ins.Init("Page", m_PageParentRect);
        SingletonMono<PageCtrl>.Ins.Register<ChoosePage>();
        SingletonMono<PageCtrl>.Ins.Register<YaoQianPage>();
        SingletonMono<PageCtrl>.Ins.Register<QianPage>();
        SingletonMono<PageCtrl>.Ins.HideAll();
        if (Singleton<MainCtrl>.Ins.m_LayerIndex == 1)
        {
            SingletonMono<PageCtrl>.Ins.Show<ChoosePage>();
        }
        else
        {
            SingletonMono<PageCtrl>.Ins.Show<ChoosePage>();
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Time only accumulates while drawing is blocked. At 180 s it resets to 0 and allows the
        // next draw; YaoQianPage shows this wait as its countdown.
        if (!GameDataSet.Ins.m_CanChouQian)
        {
            GameDataSet.Ins.m_ChouQianTime += Time.deltaTime;
            if (GameDataSet.Ins.m_ChouQianTime >= 180)
            {
                GameDataSet.Ins.m_ChouQianTime = 0;
                GameDataSet.Ins.m_CanChouQian = true;
            }
        }
    }
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Debug.Log("游戏退出");
            ResConvCtrl.Save();
        }
    }

    public void OnGameOver()
    {
        SingletonMono<PageCtrl>.Ins.Show<ChoosePage>();
    }
}
