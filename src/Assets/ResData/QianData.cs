using UnityEngine;
using System.Collections.Generic;
using System;

namespace Assets.ResData
{
    /// <summary>
    /// One level in a pool: a weight plus parallel lists of lot numbers and verses.
    /// </summary>
    [Serializable]
    public class QianData
    {
        /// <summary>
        /// 第几卦
        /// </summary>
        public List<string> m_QianNumList;

        /// <summary>
        /// 概率
        /// </summary>
        public float m_Probability;

        /// <summary>
        /// 签文
        /// </summary>
        public List<string> m_DesList;
    }
}
