namespace Assets.Utils
{
    /// <summary>
    /// 普通单例，第一次访问时创建
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T m_Ins;
        public static T Ins
        {
            get
            {
                if (m_Ins == null)
                {
                    m_Ins = new T();
                }
                return m_Ins;
            }
        }
    }
}
