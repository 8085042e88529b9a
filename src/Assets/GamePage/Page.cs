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
            this.transform.localPosition = new Vector3(0, 0, 0);
            this.transform.localScale = new Vector3(1, 1, 1);
        }

        public void Close()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Meant to run before a page is shown; every override shown is empty.
        /// </summary>
        public abstract void OnActiveBefre();
    }
}
