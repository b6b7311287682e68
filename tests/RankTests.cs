/*
 * Drives the rank manager and the systems around it through a freshly built scene per test, with a
 * separate saved-data folder each time. The tests cover when the rank is written to and read from
 * persistent data, how a rank is completed and paid out, the bonus multiplier, the tutorial
 * replay, and shop purchases. Several tests destroy the manager or start a new run over the same
 * save, so that the value read back comes from disk rather than memory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RankTests : SceneTest
{
    /// <summary>
    /// The instance is read on every access, so after a scene is rebuilt this refers to the manager
    /// that scene created.
    /// </summary>
    RankManager ranks { get { return RankManager.Instance; } }

    [Fact]
    public void TheBadgeButtonOpensThePopupWithItsBadgeAndAClickAnywhereHidesIt()
    {
        BadgeButton button = UnityEngine.Object.FindObjectOfType<BadgeButton>();
        BadgeInfoPopup popup = GuiManager.Instance.BadgePopup;
        // Calls the handler by name, as a GUI click would.
        button.SendMessage("OnClick");
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(button.Badge.spriteName, popup.Icon.spriteName);
        Assert.Equal(button.Badge.title, popup.Title.text);
        Assert.Equal(button.Badge.description, popup.Description.text);
        // The tap lands away from the button, which shows that any click closes the popup.
        Tap(300, 300);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void TheRankIsSavedOnEachGameEventAndLoadedByTheNextRun()
    {
        ranks.currentRank = 1;
        var events = new List<Action> {
            troop.Die,
            () => BadgeManager.Instance.EarnBadge(new Badge()),
            GuiManager.Instance.CampMenu.ExitCamp,
            () => Shop.Instance.Purchase(new Badge())
        };
        foreach (Action gameEvent in events)
        {
            // Each event starts with 0 saved and rank 1 in memory, so reading back 1 proves that
            // the event itself wrote the current rank.
            PersistentData.Serialize(0, ranks);
            gameEvent();
            Assert.Equal(1, PersistentData.Deserialize<int>(ranks));
        }
        ranks.currentRank = 2;
        UnityEngine.Object.Destroy(ranks.gameObject);
        // One frame passes so the destroyed manager is removed before the rebuild; the new run can
        // only report 2 if it was saved and then loaded.
        Run(1);
        NewRun();
        Assert.Equal(2, RankManager.Instance.currentRank);
    }

    [Fact]
    public void LeavingAtTheTutorialRankKeepsTheSavedRank()
    {
        PersistentData.Serialize(1, ranks);
        // The manager is destroyed at the rank a fresh scene starts with, and the saved 1 must
        // survive that.
        UnityEngine.Object.Destroy(ranks.gameObject);
        Run(1);
        Assert.Equal(1, PersistentData.Deserialize<int>(ranks));
    }

    [Fact]
    public void ARankIsCompletedOnlyWhenEveryBadgeItNamesIsEarned()
    {
        ranks.currentRank = 1;
        Assert.False(ranks.CheckIfRankCompleted());
        BadgeManager.Instance.earnedBadges.Add(new Badge { badgeId = 2 });
        // Badge 2 alone is not enough and adding badge 1 completes rank 1, so the check needs both
        // badges, not either one.
        Assert.False(ranks.CheckIfRankCompleted());
        BadgeManager.Instance.earnedBadges.Add(new Badge { badgeId = 1 });
        Assert.True(ranks.CheckIfRankCompleted());
    }

    [Fact]
    public void RankUpPaysTheRankLeftAndResetsStatisticsButNotFromTheTutorialOrPastMaxRank()
    {
        PlayerWallet wallet = PlayerWallet.Instance;
        Dictionary<Statistic, int> statistics = StatisticsManager.Instance.statistics;
        statistics[Statistic.Distance] = 7;
        statistics[Statistic.Firewood] = 3;
        statistics[Statistic.Marshmallows] = 5;
        // From the starting rank, the first rank-up lands on 0, pays nothing and leaves the
        // Marshmallows statistic at 5.
        ranks.RankUp();
        Assert.Equal(0, ranks.currentRank);
        Assert.Equal(0, wallet.Marshmallows);
        Assert.Equal(5, statistics[Statistic.Marshmallows]);

        ranks.RankUp();
        ranks.RankUp();
        Assert.Equal(2, ranks.currentRank);
        // Leaving ranks 0 and 1 pays 750 marshmallows and 20 logs in total. Only the Marshmallows
        // statistic is reset; Distance and Firewood keep 7 and 3.
        Assert.Equal(750, wallet.Marshmallows);
        Assert.Equal(20, wallet.PersistentLogs);
        Assert.Equal(0, statistics[Statistic.Marshmallows]);
        Assert.Equal(7, statistics[Statistic.Distance]);
        Assert.Equal(3, statistics[Statistic.Firewood]);

        // At rank 2 a further rank-up changes neither the rank nor the wallet, and the save still
        // holds 2.
        ranks.RankUp();
        Assert.Equal(2, ranks.currentRank);
        Assert.Equal(750, wallet.Marshmallows);
        Assert.Equal(2, PersistentData.Deserialize<int>(ranks));
    }

    [Fact]
    public void BonusScoreUsesTheMultiplierSetInTheInspector()
    {
        Assert.Equal(150, ranks.BonusScore(150));
        ranks.currentRank = 1;
        // 150 becomes 300 at rank 1, a multiplier of 2, while the starting rank leaves the score
        // as it is.
        Assert.Equal(300, ranks.BonusScore(150));
    }

    [Fact]
    public void SaveRankReplaysTheTutorialsAndResetRankRestoresTheRank()
    {
        List<TutorialDefinition> definitions = Tutorial.Instance.TutorialDefinitions;
        TutorialDefinition campSite = definitions.Find(d => d.tutorialClass == Tutorial.TutorialClass.CampSite);
        TutorialDefinition pet = definitions.Find(d => d.tutorialClass == Tutorial.TutorialClass.Pet);
        // The chained assignment sets all four flags to true, so the test can see which ones
        // SaveRank clears.
        campSite.OnlyRunOnce = campSite.HasRunOnce = pet.OnlyRunOnce = pet.HasRunOnce = true;
        ranks.currentRank = 2;
        ranks.SaveRank();
        Assert.Equal(RankManager.tutorialRank, ranks.currentRank);
        Assert.False(campSite.HasRunOnce);
        Assert.False(pet.HasRunOnce);
        Assert.True(pet.OnlyRunOnce);
        // A death while at the tutorial rank must keep 2 in the save, not the tutorial rank.
        troop.Die();
        Assert.Equal(2, PersistentData.Deserialize<int>(ranks));
        ranks.ResetRank();
        Assert.Equal(2, ranks.currentRank);
    }

    [Fact]
    public void APurchaseTheWalletCannotPayTakesEarnsAndSavesNothing()
    {
        PlayerWallet wallet = PlayerWallet.Instance;
        bool purchased = false;
        // The flag records whether the purchase event fired at all.
        Shop.Instance.OnPurches += badge => purchased = true;
        wallet.Marshmallows = 50;
        wallet.PersistentLogs = 50;
        // Each badge is unaffordable in only one currency (100 against 50), so both prices must be
        // checked.
        Shop.Instance.Purchase(new Badge { priceMarshmallows = 100, priceLogs = 10 });
        Shop.Instance.Purchase(new Badge { priceMarshmallows = 10, priceLogs = 100 });
        Assert.False(purchased);
        Assert.Equal(50, wallet.Marshmallows);
        Assert.Equal(50, wallet.PersistentLogs);
        Assert.Empty(BadgeManager.Instance.earnedBadges);

        // A price equal to the balance is accepted: 50 - 50 leaves 0 marshmallows, and 50 - 10
        // leaves 40 logs.
        Shop.Instance.Purchase(new Badge { priceMarshmallows = 50, priceLogs = 10 });
        Assert.True(purchased);
        Assert.Equal(0, wallet.Marshmallows);
        Assert.Equal(40, wallet.PersistentLogs);
        Assert.Single(BadgeManager.Instance.earnedBadges);
    }
}
