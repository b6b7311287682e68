/*
 * Checks that GA_User.NewUser puts one entry on the static GA_Queue.Items list, or none when it
 * has no data, and that MD5Wrapper.Md5Sum gives lowercase hex digests. Each NewUser test clears
 * the list first, because it is shared between tests and calls.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

public class AnalyticsTests
{
    /// <summary>
    /// Looks up the server key of a field, so the assertions do not depend on the key strings.
    /// </summary>
    static string Field(GA_ServerFieldTypes.FieldType field)
    {
        return GA_ServerFieldTypes.Fields[field];
    }

    [Fact]
    public void NewUserQueuesOneUserEventWithTheFieldsGiven()
    {
        GA_Queue.Items.Clear();
        new GA_User().NewUser(GA_User.Gender.Female, 1990, 3, "ios", "android", "iPhone", "phone", "iOS", "17", "sdk",
            "publisher", "site", "campaign", "adgroup", "ad", "keyword", "facebook", "adid");
        // An entry splits into its field table, its category and a flag, which NewUser leaves
        // false.
        var (item, category, flag) = Assert.Single(GA_Queue.Items);
        Assert.Equal(GA_Submit.CategoryType.GA_User, category);
        Assert.False(flag);
        // Three leading values plus fifteen strings make 18, so every argument given becomes one
        // field.
        Assert.Equal(18, item.Count);
        Assert.Equal('F', item[Field(GA_ServerFieldTypes.FieldType.Gender)]);
        Assert.Equal("1990", item[Field(GA_ServerFieldTypes.FieldType.Birth_year)]);
        Assert.Equal("adid", item[Field(GA_ServerFieldTypes.FieldType.AndroidAdID)]);
    }

    [Fact]
    public void FieldsLeftOutAreNotSentAndWithNoneAWarningIsAllThatHappens()
    {
        GA_Queue.Items.Clear();
        // With a birth year of 0 only two fields remain: the zero birth year is dropped, while a
        // friend count of 0 is kept as "0".
        new GA_User().NewUser(GA_User.Gender.Male, 0, 0);
        Hashtable item = Assert.Single(GA_Queue.Items).item;
        Assert.Equal(2, item.Count);
        Assert.Equal('M', item[Field(GA_ServerFieldTypes.FieldType.Gender)]);
        Assert.Equal("0", item[Field(GA_ServerFieldTypes.FieldType.Friend_Count)]);

        GA_Queue.Items.Clear();
        TextWriter console = Console.Out;
        var output = new StringWriter();
        // The warning is caught by redirecting Console.Out; the finally restores the console even
        // if NewUser throws.
        Console.SetOut(output);
        try
        {
            new GA_User().NewUser(GA_User.Gender.Unknown, null, null);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Empty(GA_Queue.Items);
        Assert.Contains("No data to send with NewUser event", output.ToString());
    }

    [Fact]
    public void Md5SumGivesTheLowerCaseHexDigestOfTheUtf8Text()
    {
        Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5Wrapper.Md5Sum(""));
        Assert.Equal("9e107d9d372bb6826bd81d3542a419d6", MD5Wrapper.Md5Sum("The quick brown fox jumps over the lazy dog"));
        // This checks that "é" is hashed from its UTF-8 bytes.
        Assert.Equal("66ddcd97cfdeabb2f6fb8a999b4bc76f", MD5Wrapper.Md5Sum("é"));
    }
}
