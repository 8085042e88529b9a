using UnityEngine;

namespace Assets.GameLayer
{
    /// <summary>
    /// 界面
    /// </summary>
    public class Layer : MonoBehaviour
    {

        /// <summary>
        /// 显示界面
        /// </summary>
        public void Show()
        {
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// 隐藏界面
        /// </summary>
        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
