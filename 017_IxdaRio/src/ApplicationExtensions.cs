/*
 * Wraps the application's untyped window collection as a sequence of Window, so LINQ and foreach
 * can use it directly.
 */
using System.Collections.Generic;
using System.Windows;

namespace IxdaRio
{
    public static class ApplicationExtensions
    {
        public static IEnumerable<Window> GetWindows(this Application application)
        {
            foreach (Window window in application.Windows)
            {
                yield return window;
            }
        }
    }
}
