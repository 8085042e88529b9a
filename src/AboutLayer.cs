/*
 * About screen layer; OnClose goes back to MainLayer through LayerCtrl.
 */
using UnityEngine;

using Assets.GameLayer;
using Assets.Utils;
public class AboutLayer : Layer
{

    // Use this for initialization
    public void Start()
    {

    }
    public void OnClose()
    {
        SingletonMono<LayerCtrl>.Ins.Show<MainLayer>();
    }

}
