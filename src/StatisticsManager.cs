using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a value for each Statistic; one that was never set is 0.
/// </summary>
public class StatisticsManager : MonoBehaviour {
    public static StatisticsManager Instance { get; private set; }
    public Dictionary<Statistic, int> statistics = new Dictionary<Statistic, int>();

    void Awake() {
        Instance = this;
    }

    public void ResetStatisticsMinusFirewoodAndDistance() {
        foreach (Statistic statistic in System.Enum.GetValues(typeof(Statistic))) {
            if (statistic != Statistic.Firewood && statistic != Statistic.Distance) {
                statistics[statistic] = 0;
            }
        }
    }
}
