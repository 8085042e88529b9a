/*
 * Page counterpart of LayerCtrl: it keeps one instance per registered Page type, keyed by the
 * type's name, and shows one at a time. Init must run before Register, which loads
 * Resources/<path>/<type name>, e.g. Page/ChoosePage, instantiates it under the parent and stores
 * it. Show hides every registered page before activating and returning the requested one.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GamePage;

using Assets.Utils;

public class PageCtrl : SingletonMono<PageCtrl>
{

    private Dictionary<string, Page> _allControls = new Dictionary<string, Page>();

    private string path;
    private RectTransform parentRect;
    public void Init(string path, RectTransform parentRect)
    {
        this.path = path;
        this.parentRect = parentRect;
    }

    public void Register<T>() where T : Page
    {
        string name = typeof(T).ToString();
        T prefab = Resources.Load<T>(path + "/" + name);
        T instance = GameObject.Instantiate<T>(prefab);

        // SetParent keeps the world position, so local scale and position are reset afterwards to
        // put the page at the parent's origin.
        instance.transform.SetParent(parentRect);
        instance.transform.localScale = Vector3.one;
        instance.transform.localPosition = Vector3.zero;
        // A repeated Register of the same type keeps the first instance in the dictionary.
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
        // Removing a type that is not registered does nothing; otherwise its GameObject is
        // destroyed and its entry dropped.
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
    public T Show<T>() where T : Page
    {
        HideAll();
        string name = typeof(T).ToString();
        if (_allControls.ContainsKey(name))
        {
            _allControls[name].Show();
        }
        // An unregistered type makes the indexer throw KeyNotFoundException.
        return (T)_allControls[name];
    }
}
