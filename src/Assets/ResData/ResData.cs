using UnityEngine;

using System.Collections.Generic;
using System;

namespace Assets.ResData {
	/// <summary>
	/// 用于存储读取的数据类型
	/// </summary>
	[Serializable]
	public class ResData{

		/// <summary>
		/// 数据列表
		/// </summary>
		public Dictionary<string, object> m_DataList;
		
		/// <summary>
		/// 构建
		/// </summary>
		public ResData(){
			m_DataList = new Dictionary<string, object>();
		}

	    /// <summary>
	    /// 添加数据
	    /// </summary>
	    /// <param name="name"></param>
	    /// <param name="val"></param>
	    public void AddData(string name, object val) {
	        // Duplicate names throw ArgumentException.
	        m_DataList.Add(name, val);
	    }

	    /// <summary>
	    /// 加载数值
	    /// </summary>
	    /// <param name="name"></param>
	    /// <returns></returns>
	    public int GetInt(string name) {
	        // Stored value is turned into text and parsed, so it must hold an integer in text
	        // form. A missing name throws.
	        return int.Parse(m_DataList[name].ToString());
	    }
	}
}
