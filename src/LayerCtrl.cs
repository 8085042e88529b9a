/*
 * Keeps one instance of each registered Layer, keyed by type name, and shows one at a time. Init
 * must run first, because Register loads the prefab Resources/<path>/<type name>, instantiates it
 * under the parent and stores it. Show hides all registered layers, activates the requested one
 * and returns it typed.
 */
using UnityEngine;
using Assets.GameLayer;
using System.Collections.Generic;

using Assets.Utils;

public class LayerCtrl : SingletonMono<LayerCtrl>
{

    private Dictionary<string, Layer> _allControls = new Dictionary<string, Layer>();

    private string path;
    private RectTransform parentRect;
    public void Init(string path, RectTransform parentRect)
    {
        this.path = path;
        this.parentRect = parentRect;
    }

    public void Register<T>() where T : Layer
    {
        string name = typeof(T).ToString();
        T prefab = Resources.Load<T>(path + "/" + name);
        T instance = GameObject.Instantiate<T>(prefab);

        // SetParent keeps the world position, so local scale and position are reset afterwards to
        // put the layer at the parent's origin at unit size.
        instance.transform.SetParent(parentRect);
        instance.transform.localScale = Vector3.one;
        instance.transform.localPosition = Vector3.zero;
        // Registering a type a second time still keeps the first instance in the dictionary.
        if (!_allControls.ContainsKey(name))
        {
            _allControls.Add(name, instance);
        }
    }

    /// <summary>
    /// 注销界面
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public void Unregister<T>()
    {
        string name = typeof(T).ToString();
        if (_allControls.ContainsKey(name))
        {
            GameObject.Destroy(_allControls[name].gameObject);
            _allControls.Remove(name);
        }
    }

    /// <summary>
    /// 隐藏所有界面
    /// </summary>
    public void HideAll()
    {
        foreach (var item in _allControls)
        {
            item.Value.Hide();
        }
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public T Show<T>() where T : Layer
    {
        HideAll();
        string name = typeof(T).ToString();
        if (_allControls.ContainsKey(name))
        {
            _allControls[name].Show();
        }
        // Asking for a type that was never registered makes this indexer throw
        // KeyNotFoundException.
        return (T)_allControls[name];
    }
}
