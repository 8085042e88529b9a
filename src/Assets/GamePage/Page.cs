/*
 * Base class for the pages that PageCtrl manages. Show, Hide and Close switch the GameObject's
 * active state, and Start places the page at its parent's origin at unit scale.
 */
using UnityEngine;

namespace Assets.GamePage
{
    /// <summary>
    /// 页面基类
    /// </summary>
    public abstract class Page : MonoBehaviour
    {
        public void Show()
        {
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public void Start()
        {
            this.transform.localPosition = Vector3.zero;
            this.transform.localScale = Vector3.one;
        }

        public void Close()
        {
            this.gameObject.SetActive(false);
        }

        public abstract void OnActiveBefore();
    }
}
