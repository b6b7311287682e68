// Stand-in for Unity Test Tools' IntegrationTest: the first outcome of each test object is kept and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class IntegrationTest
{
    public static readonly Dictionary<GameObject, bool> Outcomes = new Dictionary<GameObject, bool>();

    public static void Pass(GameObject go) { Finish(go, true); }
    public static void Fail(GameObject go) { Finish(go, false); }

    static void Finish(GameObject go, bool passed)
    {
        if (Outcomes.TryAdd(go, passed))
            Console.WriteLine("IntegrationTest " + go.name + (passed ? ": passed" : ": failed"));
    }
}
