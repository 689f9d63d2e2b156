// Stand-in for Unity's UnityEngine.XR: only XRSettings.enabled, which the game turns off.
namespace UnityEngine.XR
{
    public static class XRSettings
    {
        public static bool enabled { get; set; }
    }
}
