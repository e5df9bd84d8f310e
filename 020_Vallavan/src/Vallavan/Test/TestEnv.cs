/*
 * Builds the path of the data folder under the application base directory.
 */
using System;
using System.IO;

namespace Vallavan.Test;

[Serializable]
public static class TestEnv
{
    public static string DataPath => Path.Combine(AppContext.BaseDirectory, "data");
}
