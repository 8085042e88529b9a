/*
 * Shows a drawn lot for one of four topics. Init hides all four topic panels, shows the chosen one
 * and passes that topic's dictionary from PoolResDataSet to GetDes. GetDes picks a level by
 * weighted random draw and then a random entry within that level. It fills the number and level
 * texts and hands the description to ParseDes, which uses one of two text layouts. OnShare
 * forwards to ShareSDKPlugin, and OnReturn sets m_LayerIndex to 1 and reloads scene 0.
 */
using UnityEngine;
using Assets.Utils;
using Assets.GamePage;
using UnityEngine.UI;

using System.Collections.Generic;
using System;
using Assets.ResData;

public class QianPage : Page
{
    public enum TYPE
    {
        SHIYE,
        HUNYIN,
        MINGRIYUN,
        CAIYUN
    }


    //事业界面
    public GameObject m_TypeShiye;

    //婚姻
    public GameObject m_TypeHunyin;

    //明日
    public GameObject m_TypeMingriyun;

    //财运
    public GameObject m_TypeCaiyun;

    public ShareSDKPlugin m_ShareSDK;

    public TYPE m_Type;

    public Text m_LevelText;

    public Text m_QianCountText;

    //1-2的显示
    public GameObject m_TextType1;
    /// <summary>
    /// Slots for short descriptions; ParseDes writes indexes 0 and 1, so the array needs two
    /// elements.
    /// </summary>
    public Text[] m_TextType1Text;

    //170-180的显示
    public GameObject m_TextType2;
    /// <summary>
    /// Slots for long descriptions; ParseDes writes indexes 0 to 3, so the array needs four
    /// elements.
    /// </summary>
    public Text[] m_TextType2Text;

    public override void OnActiveBefore()
    {

    }

    public void Init(TYPE type)
    {
        // All four panels are hidden first so that only the chosen topic's panel stays visible
        // when the page is reused.
        m_TypeCaiyun.SetActive(false);
        m_TypeMingriyun.SetActive(false);
        m_TypeHunyin.SetActive(false);
        m_TypeShiye.SetActive(false);
        m_Type = type;
        switch (m_Type)
        {
            case TYPE.SHIYE:
                {
                    m_TypeShiye.SetActive(true);
                    GetDes(PoolResDataSet.Ins.m_QianShiyeDic);
                }
                break;
            case TYPE.HUNYIN:
                {
                    m_TypeHunyin.SetActive(true);
                    GetDes(PoolResDataSet.Ins.m_QianHunyinDic);

                }
                break;
            case TYPE.MINGRIYUN:
                {
                    m_TypeMingriyun.SetActive(true);
                    GetDes(PoolResDataSet.Ins.m_QianMingriyunDic);
                }
                break;
            case TYPE.CAIYUN:
                {
                    m_TypeCaiyun.SetActive(true);
                    GetDes(PoolResDataSet.Ins.m_QianCaiyunDic);
                }
                break;
        }

    }

    // Use this for initialization
    void Start()
    {

    }

    public void GetDes(Dictionary<string, QianData> dic)
    {
        // Copies weights and keys into parallel arrays in the dictionary's enumeration order; that
        // order also decides which band each level gets.
        int listCount = dic.Keys.Count;
        float[] probabilityList = new float[listCount];
        string[] keyList = new string[listCount];
        int index = 0;
        foreach (var item in dic.Keys)
        {
            probabilityList[index] = dic[item].m_Probability;
            keyList[index] = item;
            index++;
        }

        // Turns the weights into running totals. The inner loop runs once, with j = i - 1, and
        // adds the previous total; e.g. weights 20, 30, 50 become 20, 50, 100.
        for (int i = 0; i < probabilityList.Length; i++)
        {
            for (int j = i - 1; j < i; j++)
            {
                if (i > 0)
                {
                    probabilityList[i] = probabilityList[i] + probabilityList[j];
                }
            }
        }
        // Integer draw from 0 to 99, so the weights act as percentages.
        int ranNum = UnityEngine.Random.Range(0, 100);
        string des = string.Empty;
        string level = string.Empty;
        string num = string.Empty;
        // Finds the band that holds the draw: with totals 20, 50, 100, a draw of 35 lies in [20,
        // 50) and picks the second key. If the dictionary is empty, or the totals end below 100
        // and the draw lies beyond them, no band matches and the texts are set to empty.
        for (int i = 0; i < probabilityList.Length; i++)
        {
            if (i == 0)
            {
                if (ranNum < probabilityList[0])
                {
                    // The same index is used for both lists, so m_QianNumList must be at least as
                    // long as m_DesList.
                    int index1 = GetOneDes(dic[keyList[i]].m_DesList);
                    des = dic[keyList[i]].m_DesList[index1];
                    level = keyList[i];
                    num = dic[keyList[i]].m_QianNumList[index1];
                    break;
                }

            }
            else
            {
                if (ranNum >= probabilityList[i - 1] && ranNum < probabilityList[i])
                {
                    int index1 = GetOneDes(dic[keyList[i]].m_DesList);
                    des = dic[keyList[i]].m_DesList[index1];
                    level = keyList[i];
                    num = dic[keyList[i]].m_QianNumList[index1];
                    break;
                }
            }
        }

        m_QianCountText.text = num;
        m_LevelText.text = level;
        ParseDes(des);
    }

    /// <summary>
    /// Chinese numeral for a number: below 10 it is one digit; above 10 it is the tens digit, 十 and
    /// the units digit. E.g. 23 gives 二十三 and 20 gives 二十, because GetDigit turns 0 into an empty
    /// string.
    /// </summary>
    private string GetNum(int num)
    {
        string dis = string.Empty;
        if (num < 10)
        {
            dis = GetDigit(num);
        }
        else if (num > 10)
        {
            dis = GetDigit(num / 10) + "十" + GetDigit(num % 10);
        }
        return dis;

    }

    private string GetDigit(int num)
    {
        string dis = string.Empty;
        switch (num)
        {
            case 0:
                {
                    dis = string.Empty;
                    break;
                }
            case 1:
                {
                    dis = "一";
                    break;
                }
            case 2:
                {
                    dis = "二";
                    break;
                }
            case 3:
                {
                    dis = "三";
                    break;
                }
            case 4:
                {
                    dis = "四";
                    break;
                }
            case 5:
                {
                    dis = "五";
                    break;
                }
            case 6:
                {
                    dis = "六";
                    break;
                }
            case 7:
                {
                    dis = "七";
                    break;
                }
            case 8:
                {
                    dis = "八";
                    break;
                }
            case 9:
                {
                    dis = "九";
                    break;
                }
        }
        return dis;
    }

    /// <summary>
    /// Random index into the list. Range on ints excludes the upper bound, and an empty list gives
    /// 0.
    /// </summary>
    public int GetOneDes(List<string> list)
    {
        return UnityEngine.Random.Range(0, list.Count);
    }

    /// <summary>
    /// Splits on single spaces: up to three pieces use the short layout, more pieces use the long
    /// one. E.g. "a b" fills the short slots with a and b, and an empty string gives one empty
    /// piece, so it uses the short layout with blank slots.
    /// </summary>
    public void ParseDes(string des)
    {
        string[] strList = des.Split(' ');
        if (strList.Length <= 3)
        {
            m_TextType1.SetActive(true);
            m_TextType2.SetActive(false);
            for (int j = 0; j < 2; j++)
            {
                // Missing pieces blank their slot, so text from an earlier draw does not stay on
                // screen.
                if (j < strList.Length)
                {
                    m_TextType1Text[j].text = strList[j];
                }
                else
                {
                    m_TextType1Text[j].text = string.Empty;
                }
            }
            //这是1-2那种判断
        }
        else
        {
            m_TextType1.SetActive(false);
            m_TextType2.SetActive(true);
            for (int j = 0; j < 4; j++)
            {
                if (j < strList.Length)
                {
                    m_TextType2Text[j].text = strList[j];
                }
                else
                {
                    m_TextType2Text[j].text = string.Empty;
                }
            }
            //这是170-180那种判断

        }
    }

    public void OnShare()
    {
        // Shares fixed text through ShareSDKPlugin; the drawn lot is not included.
        m_ShareSDK.ShowShare();
    }

    public void OnReturn()
    {
        SingletonMono<SoundMgr>.Ins.PlayAudioEffect("游戏内按键音");
        // GameLayerCtrl reads this after scene 0 reloads and opens MainLayer instead of the logo.
        Singleton<MainCtrl>.Ins.m_LayerIndex = 1;
        Application.LoadLevel(0);

    }
}
