/*
 * Splash layer. Start plays the LogoShow animation, and a coroutine switches to MainLayer after
 * three seconds, which also hides the logo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Assets.Utils;
using Assets.GameLayer;
public class LogoLayer : Layer
{
    public Animator m_Ani;

    public void Start()
    {
        m_Ani.Play("LogoShow");
        StartCoroutine(Wait());
    }

    /// <summary>
    /// 等待3秒
    /// </summary>
    /// <returns></returns>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);
        SingletonMono<LayerCtrl>.Ins.Show<MainLayer>();//展示场景
    }
}
