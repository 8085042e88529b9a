using UnityEngine;

using System;
using System.IO;
using Newtonsoft.Json;

namespace Assets.Utils
{
    /// <summary>
    /// 存档和数据文件的读写，格式为JSON
    /// </summary>
    public static class ResConvCtrl
    {
        private static string SavePath
        {
            get
            {
                return Application.persistentDataPath + "/GameData.dat";
            }
        }

        /// <summary>
        /// 读取存档，没有存档时返回新数据
        /// </summary>
        public static GameDataSet Load()
        {
            if (!File.Exists(SavePath))
            {
                return new GameDataSet();
            }
            return LoadGoFromFile<GameDataSet>(SavePath);
        }

        /// <summary>
        /// 记下退出时间后保存
        /// </summary>
        public static void Save()
        {
            GameDataSet.Ins.m_QuitTime = DateTime.Now;
            GameDataSet.Ins.m_HasData = true;
            File.WriteAllText(SavePath, JsonConvert.SerializeObject(GameDataSet.Ins));
        }

        /// <summary>
        /// 从文件读取数据
        /// </summary>
        public static T LoadGoFromFile<T>(string fileName)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(fileName));
        }
    }
}
