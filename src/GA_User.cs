/*
 * Builds a user-profile record as a Hashtable and queues it for submission. The three public
 * NewUser overloads all funnel into CreateNewUser, passing null for the fields they don't take.
 * CreateNewUser adds only the values actually supplied, keyed by the server field names in
 * GA_ServerFieldTypes.Fields, and hands the table to GA_Queue.AddItem under the GA_User category.
 * A call that supplies nothing is dropped with a warning instead of being queued. No state is kept
 * between calls.
 */
using UnityEngine;
using System.Collections;

public class GA_User
{
    public enum Gender { Unknown, Male, Female };

    public GA_User() {}

    /// <summary>
    /// Demographics only: all fifteen string fields are passed as null, so only gender, birth year
    /// and friend count can reach the table.
    /// </summary>
    public void NewUser(Gender gender, int? birth_year, int? friend_count)
    {
        CreateNewUser(gender, birth_year, friend_count, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
    }

    /// <summary>
    /// Adds device fields; the seven install and Facebook fields are passed as null, and
    /// android_adID is passed through as the last argument.
    /// </summary>
    public void NewUser(Gender gender, int? birth_year, int? friend_count, 
                           string ios_id, string android_id, 
                           string platform, string device, string os, string osVersion, string sdk, string android_adID)
    {
        CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, null, null, null, null, null, null, null, android_adID);
    }

    /// <summary>
    /// Full overload; every argument is forwarded in the same order.
    /// </summary>
    public void NewUser(Gender gender, int? birth_year, int? friend_count,
                           string ios_id, string android_id, 
                           string platform, string device, string os, string osVersion, string sdk,
                           string installPublisher, string installSite, string installCampaign, 
                           string installAdgroup, string installAd, string installKeyword, string facebookID, string android_adID)
    {
        CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, installPublisher, installSite, installCampaign, installAdgroup, installAd, installKeyword, facebookID, android_adID);
    }

    private void CreateNewUser(Gender gender, int? birth_year, int? friend_count,
                                      string ios_id, string android_id, 
                                      string platform, string device, string os, string osVersion, string sdk,
                                      string installPublisher, string installSite, string installCampaign, 
                                      string installAdgroup, string installAd, string installKeyword, string facebookID, string android_adID)
    {
        Hashtable user = new Hashtable();
        // Gender is stored as a char, 'M' or 'F', not as a string like the other fields;
        // Gender.Unknown adds no entry.
        if(gender == Gender.Male)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M');
        else if(gender == Gender.Female)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F');

        // Both null and 0 count as missing; 1990 is stored as the string "1990".
        if(birth_year.HasValue && birth_year != 0)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());

        // Unlike birth year, zero is kept here: a friend count of 0 is stored as "0".
        if(friend_count.HasValue)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());

        // Each string field follows the same rule: only a null reference is skipped, and any other
        // string is stored unchanged.
        if(ios_id != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);

        if(android_id != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);

        if(platform != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);

        if(device != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);

        if(os != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);

        if(osVersion != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);

        if(sdk != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);

        if(installPublisher != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);

        if(installSite != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);

        if(installCampaign != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);

        if(installAdgroup != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);

        if(installAd != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);

        if(installKeyword != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);

        if(facebookID != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.FacebookID], facebookID);

        if(android_adID != null)
            user.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.AndroidAdID], android_adID);

        // This happens, for example, with Gender.Unknown, a birth year that is null or 0, a null
        // friend count and all strings null.
        if(user.Count == 0)
        {
            GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");
            return;
        }

        GA_Queue.AddItem(user, GA_Submit.CategoryType.GA_User, false);
    }
}
