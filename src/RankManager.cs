/*
 * Tracks the player's rank index, loads and saves it through PersistentData, and checks whether
 * the current rank is complete against the earned badges. On Awake the inspector-edited
 * EditorRanks are copied into registeredRanks. Every rank lookup maps the tutorial rank of -1 to
 * index 0. Several game events hooked in Start save the rank again, writing savedRank instead
 * while the tutorials are being replayed. SaveRank and ResetRank bracket a tutorial replay: the
 * first stores the rank and re-arms the run-once tutorials, and the second restores it.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankManager : MonoBehaviour {
    /// <summary>
    /// Rank definition edited in the inspector; ConvertEditorRankToRank copies each of its fields
    /// into a Rank.
    /// </summary>
    [System.Serializable]
    public class EditorRanks {
        [SerializeField]
        public string title = "Rank 1: Scout";
        public int rankId = 1;

        public int rewardMarshmallows = 250;
        public int rewardFirewood;

        public int scoreMultiplier;
        public List<int> badgesToCompleteIds = new List<int>();
    }

    public static RankManager Instance { get; private set; }
    public List<Rank> registeredRanks = new List<Rank>();
    public bool debugMode;

    public List<EditorRanks> editorRanks;

    /// <summary>
    /// Starts at the tutorial rank (-1) until Awake loads a saved value, and -1 reads rank 0's data
    /// in every lookup.
    /// </summary>
    public int currentRank = tutorialRank;
    public int maxRank = 2;
    [HideInInspector]
    public int savedRank = tutorialRank;
    public static int tutorialRank = -1;

    void Awake() {
        Instance = this;
        ConvertEditorRankToRank();

        // With debugMode set, the saved rank is ignored and the inspector value stays.
        if (!debugMode) {
            if (PersistentData.SavedDataExists(this)) {
                currentRank = PersistentData.Deserialize<int>(this);
            }
        }
    }

    void OnDestroy() {
        // A rank of -1 is never written here.
        if (currentRank != tutorialRank) {
            PersistentData.Serialize(currentRank, this);
        }
    }

    /// <summary>
    /// Subscribed in Start rather than Awake so that the other managers' Instance properties have
    /// been set. While the tutorials are replayed, the rank kept by SaveRank is written instead.
    /// </summary>
    void Start() {
        GameManager.Instance.troop.OnDie += () => {
            PersistentData.Serialize(currentRank == tutorialRank ? savedRank : currentRank, this);
        };
        BadgeManager.Instance.OnBadgeEarned += () => {
            PersistentData.Serialize(currentRank == tutorialRank ? savedRank : currentRank, this);
        };
        GuiManager.Instance.CampMenu.OnExitCamp += () => {
            PersistentData.Serialize(currentRank == tutorialRank ? savedRank : currentRank, this);
        };
        Tutorial.Instance.OnTutorialComplete += (a, b, c) => {
            PersistentData.Serialize(currentRank == tutorialRank ? savedRank : currentRank, this);
        };
        Shop.Instance.OnPurches += (a) => {
            PersistentData.Serialize(currentRank == tutorialRank ? savedRank : currentRank, this);
        };
    }

    /// <summary>
    /// Returns true only when every badge id the current rank requires appears among the earned
    /// badges. The inner loop stops at the first match and the outer loop at the first missing
    /// badge. An empty requirement list, or no earned badges at all, returns false.
    /// </summary>
    public bool CheckIfRankCompleted() {
        bool doesHaveBadge = false;

        foreach (int badge in registeredRanks[currentRank < 0 ? 0 : Instance.currentRank].badgesToCompleteIds) {
            foreach (Badge item in BadgeManager.Instance.earnedBadges) {
                if (item.badgeId == badge) {
                    doesHaveBadge = true;
                    break;
                } else {
                    doesHaveBadge = false;
                }
            }

            if (!doesHaveBadge) {
                break;
            }
        }

        return doesHaveBadge;
    }

    /// <summary>
    /// Pays the current rank's rewards and moves up one rank, stopping at maxRank. Leaving the
    /// tutorial rank pays nothing. For example, rank 0 with maxRank 2 pays rank 0's marshmallows
    /// and firewood and becomes 1, while at rank 2 nothing happens.
    /// </summary>
    public void RankUp() {
        if (currentRank < maxRank) {
            if (currentRank != tutorialRank) {
                StatisticsManager.Instance.ResetStatisticsMinusFirewoodAndDistance();
                PlayerWallet.Instance.Marshmallows += registeredRanks[currentRank < 0 ? 0 : Instance.currentRank].rewardMarshmallows;
                PlayerWallet.Instance.PersistentLogs += registeredRanks[currentRank < 0 ? 0 : Instance.currentRank].rewardFirewood;
            }
            currentRank += 1;
            PersistentData.Serialize(currentRank, this);
        }
    }

    void ConvertEditorRankToRank() {
        foreach (EditorRanks eRank in editorRanks) {
            Rank rank = new Rank();
            rank.title = eRank.title;
            rank.rankId = eRank.rankId;
            // The list reference is shared, so a change to either list shows in both.
            rank.badgesToCompleteIds = eRank.badgesToCompleteIds;
            rank.rewardMarshmallows = eRank.rewardMarshmallows;
            rank.rewardFirewood = eRank.rewardFirewood;
            rank.scoreMultiplier = eRank.scoreMultiplier;
            registeredRanks.Add(rank);
        }
    }

    /// <summary>
    /// Multiplies the score by the current rank's scoreMultiplier, as set in the inspector. For
    /// example, a multiplier of 2 turns 150 into 300.
    /// </summary>
    public int BonusScore(int score) {
        return (int)Mathf.Round(score * registeredRanks[currentRank < 0 ? 0 : Instance.currentRank].scoreMultiplier);
    }

    /// <summary>
    /// Stores the current rank, switches to the tutorial rank, and clears HasRunOnce on run-once
    /// CampSite, Pet and Collectable tutorials so they can play again.
    /// </summary>
    public void SaveRank() {
        Instance.savedRank = Instance.currentRank;
        Instance.currentRank = tutorialRank;
        foreach (var tut in Tutorial.Instance.TutorialDefinitions) {
            if (tut.tutorialClass == Tutorial.TutorialClass.CampSite) {
                if (tut.OnlyRunOnce) {
                    tut.HasRunOnce = false;
                }
            } else if (tut.tutorialClass == Tutorial.TutorialClass.Pet) {
                if (tut.OnlyRunOnce) {
                    tut.HasRunOnce = false;
                }
            } else if (tut.tutorialClass == Tutorial.TutorialClass.Collectable) {
                if (tut.OnlyRunOnce) {
                    tut.HasRunOnce = false;
                }
            }
        }
    }

    /// <summary>
    /// Restores the rank stored by SaveRank.
    /// </summary>
    public void ResetRank() {
        Instance.currentRank = Instance.savedRank;
    }
}
