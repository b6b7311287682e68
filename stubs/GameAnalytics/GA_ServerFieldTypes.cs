// Stand-in for the GameAnalytics SDK's GA_ServerFieldTypes: the user fields that GA_User.cs names, each with a
// field name made from its own.
using System;
using System.Collections.Generic;
using System.Linq;

public static class GA_ServerFieldTypes
{
    public enum FieldType
    {
        Gender, Birth_year, Friend_Count, Ios_id, Android_id, Platform, Device, Os, OsVersion, Sdk,
        InstallPublisher, InstallSite, InstallCampaign, InstallAdgroup, InstallAd, InstallKeyword, FacebookID, AndroidAdID
    }

    public static readonly Dictionary<FieldType, string> Fields =
        Enum.GetValues(typeof(FieldType)).Cast<FieldType>().ToDictionary(f => f, f => f.ToString().ToLowerInvariant());
}
