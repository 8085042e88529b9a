/*
 * Startup for the layer scene. Awake points LayerCtrl at Resources/Layer under m_LayerParentRect
 * and registers three layers. It then either goes straight to MainLayer or, on a first start,
 * shows the logo and loads the saved state and lot data. Pausing the application saves the state.
 */
using UnityEngine;

using Assets.Utils;
using Assets.GameLayer;
using System;
using Assets.ResData;

public class GameLayerCtrl : LayerCtrl
{
    public RectTransform m_LayerParentRect;
    public string m_Debug1;
    protected void Awake()
    {
        this.Init("Layer", m_LayerParentRect);
        this.Register<LogoLayer>();
        this.Register<MainLayer>();
        this.Register<AboutLayer>();
        // QianPage.OnReturn sets m_LayerIndex to 1 before reloading scene 0, so a return skips the
        // logo and keeps the data already loaded.
        if (Singleton<MainCtrl>.Ins.m_LayerIndex == 1)
        {
            this.Show<MainLayer>();
        }
        else
        {
            this.Show<LogoLayer>();
            GameDataSet.Ins = ResConvCtrl.Load();
            string fileName = Application.streamingAssetsPath + "/PoolData.dat";
            PoolResDataSet.Ins = ResConvCtrl.LoadGoFromFile<PoolResDataSet>(fileName);

            // With no saved data a draw is allowed at once. Otherwise the time spent away is added
            // to the cooldown; e.g. 100 s saved plus 50 s away gives 150 s, leaving 30 s of the
            // 180 s wait.
            if (!GameDataSet.Ins.m_HasData)
            {
                GameDataSet.Ins.m_CanChouQian = true;
                GameDataSet.Ins.m_ChouQianTime = 0;
            }
            else
            {
                // Seconds since the last quit, days included.
                float disTime = (float)(DateTime.Now - GameDataSet.Ins.m_QuitTime).TotalSeconds;
                Debug.Log(disTime);
                GameDataSet.Ins.m_ChouQianTime += disTime;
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

}
