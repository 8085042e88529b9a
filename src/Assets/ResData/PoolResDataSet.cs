/*
 * Lot tables for the four topics, one dictionary per topic, each keyed by the level text that
 * QianPage shows. Ins creates an empty set on first read. GameLayerCtrl replaces it through the
 * setter with the set loaded from PoolData.dat, so a read before that load sees empty
 * dictionaries.
 */
using UnityEngine;

using System.Collections.Generic;
using System;

namespace Assets.ResData
{
    /// <summary>
    /// 签文数据集合
    /// </summary>
    [Serializable]
    public class PoolResDataSet
    {
        private static PoolResDataSet m_Ins;
        public static PoolResDataSet Ins
        {
            get
            {
                if (m_Ins == null)
                {
                    m_Ins = new PoolResDataSet();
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

        public Dictionary<string, QianData> m_QianShiyeDic = new Dictionary<string, QianData>();
        public Dictionary<string, QianData> m_QianHunyinDic = new Dictionary<string, QianData>();
        public Dictionary<string, QianData> m_QianMingriyunDic = new Dictionary<string, QianData>();
        public Dictionary<string, QianData> m_QianCaiyunDic = new Dictionary<string, QianData>();

    }
}
