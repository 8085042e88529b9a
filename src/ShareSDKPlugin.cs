/*
 * Connects the ShareSDK component on the same GameObject to the game. Start registers the five
 * result callbacks, ShowShare opens the share menu, and each callback logs the outcome of its
 * request according to ResponseState. Update also quits the application when Escape is pressed,
 * which Unity reports for the Android back button.
 */
using System;
using System.Collections;
using cn.sharesdk.unity3d;
using UnityEngine;

public class ShareSDKPlugin : MonoBehaviour
{
    public GUISkin demoSkin;

    public ShareSDK ssdk;
    public string m_Debug1;

    // Use this for initialization
    void Start()
    {
        // GetComponent needs a ShareSDK on this same object. The handlers set below receive the
        // asynchronous answers to requests such as ShowShareMenu.
        ssdk = this.gameObject.GetComponent<ShareSDK>();
        ssdk.authHandler = OnAuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        ssdk.showUserHandler = OnGetUserInfoResultHandler;
        ssdk.getFriendsHandler = OnGetFriendsResultHandler;
        ssdk.followFriendHandler = OnFollowFriendResultHandler;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    void OnGUI()
    {

    }

    /// <summary>
    /// Shares a title and text through the platform menu; the answer comes back to shareHandler.
    /// </summary>
    public void ShowShare()
    {
        Hashtable content = new Hashtable();
        content["title"] = "求签";
        content["text"] = "我刚求了一支签，你也来试试手气吧！";
        // Only QQ is offered in the menu; the content table carries the title and text keys.
        ssdk.ShowShareMenu(new PlatformType[] { PlatformType.QQ }, content);
    }

    /// <summary>
    /// reqID is not read here. On success a non-empty result is logged only by its count.
    /// </summary>
    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            if (result != null && result.Count > 0)
            {
                print("authorize success !" + "Platform :" + type + "result count:" + result.Count);
            } else
            {
                print("authorize success !" + "Platform :" + type);
            }
        } else if (state == ResponseState.Fail)
        {
            // On failure the result table's "stack" and "msg" entries are read for the log.
            print("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
        } else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get user info result :");
            // MiniJSON turns the result Hashtable into a JSON string for the log.
            print(MiniJSON.jsonEncode(result));
            // Logs whether QQ authorization info is held, checked through the same ShareSDK
            // component.
            print("AuthInfo available:" + (ssdk.GetAuthInfo(PlatformType.QQ) != null));
            print("Get userInfo success !" + "Platform :" + type);
        } else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
        } else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// Receives the answer to ShowShare. It only logs; nothing on the page depends on it.
    /// </summary>
    void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("share successfully - share result :");
            print(MiniJSON.jsonEncode(result));
        } else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
        } else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// Answer to a friend list request; the success case logs the whole result as JSON.
    /// </summary>
    void OnGetFriendsResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get friend list result :");
            print(MiniJSON.jsonEncode(result));
        } else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
        } else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// Answer to a follow request; only the outcome is logged.
    /// </summary>
    void OnFollowFriendResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("Follow friend successfully !");
        } else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
        } else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
}
