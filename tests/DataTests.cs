using System;
using System.IO;
using System.Linq;
using Assets.ResData;
using Assets.Utils;
using UnityEngine;
using Xunit;

// GameDataSet.Ins and the engine's state are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataTests
{
    public DataTests()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    }

    [Fact]
    public void SaveThenLoadKeepsTheDrawState()
    {
        GameDataSet.Ins = new GameDataSet { m_QianCount = 3, m_ChouQianTime = 42.5f, m_CanChouQian = true };
        ResConvCtrl.Save();
        GameDataSet loaded = ResConvCtrl.Load();
        Assert.Equal(3, loaded.m_QianCount);
        Assert.Equal(42.5f, loaded.m_ChouQianTime);
        Assert.True(loaded.m_CanChouQian);
        Assert.True(loaded.m_HasData);
        Assert.Equal(GameDataSet.Ins.m_QuitTime, loaded.m_QuitTime);
        Assert.InRange(DateTime.Now - loaded.m_QuitTime, TimeSpan.Zero, TimeSpan.FromSeconds(5));
    }

    [Fact]
    public void LoadWithNothingSavedGivesNewData()
    {
        GameDataSet loaded = ResConvCtrl.Load();
        Assert.False(loaded.m_HasData);
        Assert.Equal(0, loaded.m_QianCount);
    }

    [Fact]
    public void ShippedPoolHasFourWeightedTopicsOfParallelLists()
    {
        PoolResDataSet pool = ResConvCtrl.LoadGoFromFile<PoolResDataSet>(Application.streamingAssetsPath + "/PoolData.dat");
        var topics = new[] { pool.m_QianShiyeDic, pool.m_QianHunyinDic, pool.m_QianMingriyunDic, pool.m_QianCaiyunDic };
        foreach (var topic in topics)
        {
            Assert.Equal(100, topic.Values.Sum(level => level.m_Probability));
            Assert.All(topic.Values, level => Assert.Equal(level.m_QianNumList.Count, level.m_DesList.Count));
        }
    }

    [Fact]
    public void ResDataParsesStoredIntsAndRefusesADuplicateName()
    {
        ResData data = new ResData();
        data.AddData("count", 12);
        Assert.Equal(12, data.GetInt("count"));
        Assert.Throws<ArgumentException>(() => data.AddData("count", 1));
    }
}
