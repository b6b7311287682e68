/*
 * Keeps badges in the order earned and raises OnBadgeEarned after each add; the same badge added
 * twice is listed twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class BadgeManager : MonoBehaviour {
    public static BadgeManager Instance { get; private set; }
    public List<Badge> earnedBadges = new List<Badge>();

    public event System.Action OnBadgeEarned;

    void Awake() {
        Instance = this;
    }

    public void EarnBadge(Badge badge) {
        earnedBadges.Add(badge);
        if (OnBadgeEarned != null) {
            OnBadgeEarned();
        }
    }
}
