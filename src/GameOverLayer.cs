/*
 * End-of-game layer. Back shows MainLayer through LayerCtrl; the layer also holds a list
 * container, an achievement template and item slots.
 */
using UnityEngine;
using System.Collections.Generic;

using Assets.GameLayer;
using Assets.Utils;
public class GameOverLayer : Layer
{
    public RectTransform m_AchListRectTran;

    public GameObject m_AchGo; //成就Go

    public List<AchievementItem> m_AchItemList;

    // Use this for initialization
    public void Start()
    {

    }

    /// <summary>
    /// 返回
    /// </summary>
    public void Back()
    {
        SingletonMono<LayerCtrl>.Ins.Show<MainLayer>();
    }

}
