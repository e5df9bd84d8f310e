/*
 * Lazily creates one shared T per closed generic type, using double-checked locking around a
 * static field.
 */
namespace IxdaRio.Helpers
{
    public static class Singleton<T>
        where T : new()
    {
        private static readonly System.Threading.Lock gate = new();
        private static T? _instance;

        public static T Instance
        {
            get
            {
                _ = GetInstance(out T result);
                return result;
            }
        }

        /// <summary>
        /// Returns true only for the call that constructed the instance, so a caller can run
        /// first-time setup once. The fast path reads the field without locking; the second check
        /// under the lock keeps two racing threads from both constructing one.
        /// </summary>
        public static bool GetInstance(out T result)
        {
            bool isCreated = false;
            if (_instance is not { } instance)
            {
                lock (gate)
                {
                    if ((instance = _instance!) is null)
                    {
                        _instance = instance = new();
                        isCreated = true;
                    }
                }
            }
            result = instance;
            return isCreated;
        }
    }
}
