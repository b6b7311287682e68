// Stand-in for the GameAnalytics SDK's GA_Queue: keeps each event in Items; there is no server, and nothing is sent.
using System.Collections;
using System.Collections.Generic;

public static class GA_Queue
{
    public static readonly Queue<(Hashtable item, GA_Submit.CategoryType category, bool flag)> Items =
        new Queue<(Hashtable, GA_Submit.CategoryType, bool)>();

    public static void AddItem(Hashtable item, GA_Submit.CategoryType category, bool flag)
    {
        Items.Enqueue((item, category, flag));
    }
}
