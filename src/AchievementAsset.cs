/*
 * ScriptableObject asset that holds the achievement descriptions, edited in the Inspector.
 */
using UnityEngine;

using System.Collections.Generic;

public class AchievementAsset : ScriptableObject
{
    [Header("成就列表")]
    public List<AchievementItem.Des> m_AchievementList;
}
