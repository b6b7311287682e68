// Stand-in for Unity's UnityEngine.Application: where saved data goes, a setting here so that each run and test
// can have its own folder.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistentData");
    }
}
