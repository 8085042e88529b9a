using Assets.Utils;
using System;
using UnityEngine;

/// <summary>
/// Achievement entry bound to one AchievementAsset description by index; progress and awards are
/// not handled here.
/// </summary>
public class AchievementItem : MonoBehaviour
{
    /// <summary>
    /// Three progress stages followed by a finished state.
    /// </summary>
    [Serializable]
    public enum STATE
    {
        STAGE1,
        STAGE2,
        STAGE3,
        OVER
    }
    [Serializable]
    public class Des
    {
        //最大进度值
        public int[] m_MaxProgress;
        //最大阶段数
        public int m_MaxStage;
        //名称
        public string[] m_Name;
        //描述
        public string m_Describe;
        //奖励类型
        public AWARDTYPE m_AwardType;
        //奖励数量
        public int m_AwardNum;
    }

    //进度数据
    [Serializable]
    public class Data
    {
        public int m_Progress;
        public STATE m_State;
        public int m_CurStage;
    }
    /// <summary>
    /// Only a timer reward kind exists.
    /// </summary>
    public enum AWARDTYPE
    {
        TIMER
    }
    public Des m_Ach;

    public int m_AchIndex;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="index"></param>
    /// <param name="ach"></param>
    public void Init(int index, Des ach)
    {
        m_Ach = ach;
        this.m_AchIndex = index;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 获取奖励
    /// </summary>
    public void GetAward()
    {
    }
}
