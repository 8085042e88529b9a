using UnityEngine;

namespace Assets.Utils
{
    /// <summary>
    /// 场景中的单例组件：先在场景中查找（子类也算），没有就新建一个GameObject挂上
    /// </summary>
    public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T m_Ins;
        public static T Ins
        {
            get
            {
                // 随场景销毁的实例等于null，重新查找或创建
                if (m_Ins == null)
                {
                    m_Ins = FindObjectOfType<T>();
                }
                if (m_Ins == null)
                {
                    m_Ins = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return m_Ins;
            }
        }
    }
}
