// The host's part that Unity plays for this game, and no more: it builds the scenes, the prefabs and
// blank clips on the Unity stand-in, loads scene 0, then taps buttons and runs frames as typed
// commands say, and prints the screen after each.
using System;
using System.Globalization;
using Assets.GamePage;
using Assets.Utils;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private static Transform s_Canvas;

    public static void Main()
    {
        Host.Load(BuildAssets);
        Host.AddScene(() => new GameObject("GameLayerCtrl").AddComponent<GameLayerCtrl>().m_LayerParentRect = Canvas());
        Host.AddScene(() =>
        {
            MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
            menu.m_SceneCamera = new GameObject("SceneCamera").AddComponent<Camera>();
            menu.m_UICamera = new GameObject("UICamera").AddComponent<Camera>();
            menu.m_PageParentRect = Canvas();
        });
        Application.LoadLevel(0);
        Host.Frame();
        Show();
        string line;
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "wait")
            {
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            }
            else if (words[0] == "pause")
            {
                Host.Pause();
            }
            else if (words[0] == "back")
            {
                Host.PressKey(KeyCode.Escape);
            }
            else
            {
                Tap(words[0]);
            }
            Host.Frame();
            if (Host.HasQuit)
            {
                Console.WriteLine("quit");
                return;
            }
            Show();
        }
    }

    private static RectTransform Canvas()
    {
        RectTransform canvas = new GameObject("Canvas").GetComponent<RectTransform>();
        s_Canvas = canvas;
        return canvas;
    }

    // Resources: silent clips named as the game plays them, and the prefabs of the layers and pages,
    // each button a child named after the method it calls.
    private static void BuildAssets()
    {
        for (int i = 1; i <= 4; i++)
        {
            Host.AddAsset("Sound/游戏背景音乐0" + i, new AudioClip("游戏背景音乐0" + i, 60));
        }
        Host.AddAsset("Sound/游戏内按键音", new AudioClip("游戏内按键音", 0.5f));
        Host.AddAsset("Sound/签筒摇晃音效", new AudioClip("签筒摇晃音效", 3));

        LogoLayer logo = new GameObject("LogoLayer").AddComponent<LogoLayer>();
        logo.m_Ani = logo.gameObject.AddComponent<Animator>();
        MainLayer main = Prefab<MainLayer>("OnAbout", "OnStartGame");
        AboutLayer about = Prefab<AboutLayer>("OnClose");
        ChoosePage choose = Prefab<ChoosePage>("OnShiye", "OnHunyin", "OnMingriyun", "OnCaiyun");

        YaoQianPage yao = Prefab<YaoQianPage>("OnReturn");
        yao.m_Ani = yao.gameObject.AddComponent<Animator>();
        yao.m_Ok = Child(yao.gameObject, "Ok");
        Child(yao.m_Ok, "OnYaoQian");
        yao.m_NotOk = Child(yao.gameObject, "NotOk");
        yao.m_TimeText = Child(yao.m_NotOk, "TimeText").AddComponent<Text>();

        QianPage qian = Prefab<QianPage>("OnReturn", "OnShare");
        qian.m_TypeShiye = Child(qian.gameObject, "事业");
        qian.m_TypeHunyin = Child(qian.gameObject, "婚姻");
        qian.m_TypeMingriyun = Child(qian.gameObject, "明日运");
        qian.m_TypeCaiyun = Child(qian.gameObject, "财运");
        qian.m_LevelText = Child(qian.gameObject, "LevelText").AddComponent<Text>();
        qian.m_QianCountText = Child(qian.gameObject, "QianCountText").AddComponent<Text>();
        qian.m_TextType1 = Child(qian.gameObject, "TextType1");
        qian.m_TextType1Text = Lines(qian.m_TextType1, 2);
        qian.m_TextType2 = Child(qian.gameObject, "TextType2");
        qian.m_TextType2Text = Lines(qian.m_TextType2, 4);
        GameObject share = Child(qian.gameObject, "ShareSDK");
        share.AddComponent<ShareSDK>();
        qian.m_ShareSDK = share.AddComponent<ShareSDKPlugin>();

        foreach (MonoBehaviour prefab in new MonoBehaviour[] { logo, main, about, choose, yao, qian })
        {
            Host.AddAsset((prefab is Page ? "Page/" : "Layer/") + prefab.gameObject.name, prefab.gameObject);
        }
    }

    private static T Prefab<T>(params string[] buttons) where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        foreach (string button in buttons)
        {
            Child(go, button);
        }
        return go.AddComponent<T>();
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    private static Text[] Lines(GameObject parent, int count)
    {
        Text[] lines = new Text[count];
        for (int i = 0; i < count; i++)
        {
            lines[i] = Child(parent, "Line" + (i + 1)).AddComponent<Text>();
        }
        return lines;
    }

    // A tap on a shown button calls its method on the layer or page it sits on.
    private static void Tap(string button)
    {
        foreach (Transform shown in s_Canvas)
        {
            if (shown.gameObject.activeSelf && Has(shown, button))
            {
                MonoBehaviour screen = shown.GetComponent<MonoBehaviour>();
                screen.GetType().GetMethod(button).Invoke(screen, null);
                return;
            }
        }
        Console.WriteLine("no button " + button + " on the screen");
    }

    private static bool Has(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.gameObject.activeSelf && (child.gameObject.name == name || Has(child, name)))
            {
                return true;
            }
        }
        return false;
    }

    private static void Show()
    {
        foreach (Transform shown in s_Canvas)
        {
            if (shown.gameObject.activeSelf)
            {
                Print(shown, "");
            }
        }
        AudioSource[] sources = SingletonMono<SoundMgr>.Ins.gameObject.GetComponents<AudioSource>();
        Console.WriteLine("music: " + Playing(sources[0]) + "  sound: " + Playing(sources[1]));
    }

    private static string Playing(AudioSource source)
    {
        return source.isPlaying ? source.clip.name : "-";
    }

    // The object, the text it shows, the animation it plays, then its shown children.
    private static void Print(Transform shown, string indent)
    {
        Text text = shown.GetComponent<Text>();
        Animator ani = shown.GetComponent<Animator>();
        Console.WriteLine(indent + shown.gameObject.name + (text != null ? " \"" + text.text + "\"" : "")
            + (ani != null && ani.state != null ? " <" + ani.state + ">" : ""));
        foreach (Transform child in shown)
        {
            if (child.gameObject.activeSelf)
            {
                Print(child, indent + "  ");
            }
        }
    }
}
