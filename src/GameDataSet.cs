/*
 * Saved play state, shared through a lazily created static instance. It holds the draw count, the
 * cooldown seconds, whether a draw is allowed, whether saved data existed, and the quit time used
 * to add time spent away.
 */
using UnityEngine;

using System;
[Serializable]
public class GameDataSet
{
    public int m_QianCount; //抽取过签的总数量
    public float m_ChouQianTime;//抽签时间
    public bool m_CanChouQian; //是否可以抽取签

    public bool m_HasData;//是否有数据

    public DateTime m_QuitTime; //退出的时间

    private static GameDataSet m_Ins;
    public static GameDataSet Ins
    {
        get
        {
            if (m_Ins == null)
            {
                m_Ins = new GameDataSet();
                return m_Ins;
            }
            else
            {
                return m_Ins;
            }
        }
        set
        {
            m_Ins = value;
        }
    }
}
