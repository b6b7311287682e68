// Stand-in for the GameAnalytics SDK's GA_Submit: the event category that GA_User.cs names.
public static class GA_Submit
{
    public enum CategoryType
    {
        GA_User
    }
}
