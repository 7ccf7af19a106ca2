namespace Torrotec.Framework
{
    /// <summary>
    /// Holds one instance of T, made on first use.
    /// </summary>
    public static class ObjectManager<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
