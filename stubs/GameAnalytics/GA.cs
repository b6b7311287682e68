// Stand-in for the GameAnalytics SDK's GA class: its warning log only.
public static class GA
{
    public static void LogWarning(string message)
    {
        UnityEngine.Debug.LogWarning(message);
    }
}
