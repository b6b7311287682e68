using System.Collections.Generic;

/// <summary>
/// One rank of the ladder, built by RankManager from the inspector's EditorRanks.
/// </summary>
public class Rank {
    public string title;
    public int rankId;
    public List<int> badgesToCompleteIds = new List<int>();
    public int rewardMarshmallows;
    public int rewardFirewood;
    public int scoreMultiplier;
}
