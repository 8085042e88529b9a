// Stand-in for ShareSDK's Unity plugin, not the plugin: a share posts nowhere and is answered at once
// with Success and the content it was given; nobody is ever signed in.
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum ResponseState
    {
        Success,
        Fail,
        Cancel
    }

    public enum PlatformType
    {
        QQ
    }

    public delegate void ResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

    public class ShareSDK : MonoBehaviour
    {
        public ResultHandler authHandler;
        public ResultHandler shareHandler;
        public ResultHandler showUserHandler;
        public ResultHandler getFriendsHandler;
        public ResultHandler followFriendHandler;

        private int m_ReqID;

        public Hashtable GetAuthInfo(PlatformType type)
        {
            return null;
        }

        /// <summary>
        /// Offers the platforms in a menu; here the first one is taken and the share succeeds.
        /// </summary>
        public int ShowShareMenu(PlatformType[] platforms, Hashtable content)
        {
            m_ReqID++;
            if (shareHandler != null)
            {
                shareHandler(m_ReqID, ResponseState.Success, platforms[0], content);
            }
            return m_ReqID;
        }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            return JsonConvert.SerializeObject(json);
        }
    }
}
