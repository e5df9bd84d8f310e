using System;

namespace IxdaRio
{
    /// <summary>
    /// Universal Double-Checked Locking.
    /// </summary>
    public static class Singleton<T> where T : new()
    {
        /// <summary>
        /// Shared by all callers of one closed type T, so each T gets its own gate and instance.
        /// </summary>
        static readonly object gate = new();
        static T _instance = default;
        public static T Instance
        {
            get
            {
                // The created flag is dropped; callers needing it use GetInstance directly.
                GetInstance(out var result);
                return result;
            }
        }

        /// <param name="result">The singleton instance of the calling type</param>
        /// <returns>true if an instance was created as a side-effect of the request.</returns>
        public static bool GetInstance(out T result)
        {
            var didWork = false;
            // The unlocked check skips the lock once an instance exists; the second check inside
            // stops two racing threads both constructing.
            if (_instance is null)
            {
                lock (gate)
                {
                    if (_instance is null)
                    {
                        _instance = new T();
                        didWork = true;
                    }
                }
            }
            result = _instance;

            return didWork;
        }
    }
}
