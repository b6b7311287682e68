/*
 * Exercises the tutorial panel: where it opens, what it pauses and mutes, which action or timer
 * closes it, and what is saved so that a later run does not show it again. Most tests reuse the
 * scene's single trigger through Meet, which reconfigures the trigger and fires its collision
 * directly instead of running the troop into it.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
    /// <summary>
    /// Both are captured once, after the base constructor has built the scene. After NewRun they
    /// still point at the old scene's objects.
    /// </summary>
    TutorialTrigger trigger;
    GameObject panel;

    public TutorialTests()
    {
        trigger = Object.FindObjectOfType<TutorialTrigger>();
        panel = Tutorial.Instance.panel;
    }

    /// <summary>Turns the scene's jump trigger into one of another tutorial, which ends on the given action or
    /// after displayTime seconds where that is above 0, and lets the Tutorial's collider meet it.</summary>
    void Meet(Tutorial.TutorialClass tutorialClass, Tutorial.Action action, float displayTime = 0)
    {
        trigger.TutorialClass = tutorialClass;
        // Only the first action is replaced.
        trigger.Actions[0] = action;
        trigger.HasDisplayTimer = displayTime > 0;
        trigger.DisplayTime = displayTime;
        Tutorial.Instance.SendMessage("OnTriggerEnter", trigger.GetComponent<BoxCollider>());
        // Every caller starts from an open panel, so a later false means the action or timer
        // closed it.
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void TheJumpTutorialStartsAtItsTriggerEndsOnItsSwipeAndIsNotShownToTheNextRun()
    {
        AudioSource soundtrack = AudioManager.Instance.transform.FindChild("Soundtrack").audio;
        UITexture sign = panel.transform.FindChild("SignGraphic").GetComponent<UITexture>();
        // 1.4 s of running reaches the jump trigger. The game stops, the soundtrack is muted, one
        // tutorial clip plays, and the sign shows the first definition's graphic.
        Run(70);
        Assert.True(panel.activeSelf);
        Assert.Equal(0, GameManager.Instance.GetSpeed());
        Assert.Equal(0, soundtrack.volume);
        Assert.Single(AudioManager.Instance.transform.FindChild("TutorialAudioPlayer").audio.played);
        Assert.True(sign.enabled);
        Assert.Same(Tutorial.Instance.TutorialDefinitions[0].SignGraphic, sign.mainTexture);

        Swipe(0, 200);
        // The up swipe closes the panel, restores speed 5 and volume 0.9, and leaves the tutorial
        // rank in the save.
        Assert.False(panel.activeSelf);
        Assert.False(sign.enabled);
        Assert.Equal(5, GameManager.Instance.GetSpeed());
        Assert.Equal(0.9f, soundtrack.volume);
        Assert.Equal(RankManager.tutorialRank, PersistentData.Deserialize<int>(RankManager.Instance));

        // A new run over the same save keeps HasRunOnce, so the trigger does not open the panel
        // again. The panel is read afresh because the field refers to the old scene.
        NewRun();
        Assert.True(Tutorial.Instance.TutorialDefinitions[0].HasRunOnce);
        Run(70);
        Assert.False(Tutorial.Instance.panel.activeSelf);
    }

    [Fact]
    public void ATutorialStartsOnlyAtItsRank()
    {
        RankManager.Instance.currentRank = 0;
        Run(70);
        // At rank 0, reaching the trigger does not open the jump tutorial.
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void AChallengeEndsOnlyWhenTheSwipeLeavesItsScoutInTheLead()
    {
        Meet(Tutorial.TutorialClass.AxeChallgende, Tutorial.Action.SwipeRight);
        Swipe(200, 0);
        Assert.True(panel.activeSelf);
        Swipe(200, 0);
        Assert.True(panel.activeSelf);
        Swipe(200, 0);
        // The panel stays open until a right swipe leaves a scout whose first child is tagged Axe
        // in the lead.
        Assert.Equal("Axe", troop.GetScoutByOrder(0).transform.GetChild(0).tag);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void TheCollectableTutorialEndsOnATapOnABonusItemOrWhenItsTimerRunsOut()
    {
        GameObject bonus = new GameObject("Bonus");
        bonus.transform.position = new Vector3(50, 50, 0);
        bonus.AddComponent<BoxCollider>();
        bonus.AddComponent<BonusItem>();
        Meet(Tutorial.TutorialClass.Collectable, Tutorial.Action.Tap);
        // Only the tap on the object at (50, 50) closes the panel; the tap at (300, 300) hits
        // nothing.
        Tap(300, 300);
        Assert.True(panel.activeSelf);
        Tap(50, 50);
        Assert.False(panel.activeSelf);

        Meet(Tutorial.TutorialClass.Collectable, Tutorial.Action.Tap, 0.01f);
        // 300 ms of real time passes without closing the 0.01 s timer, but one frame does, so the
        // timer is only checked while frames run.
        Thread.Sleep(300);
        Assert.True(panel.activeSelf);
        Run(1);
        Assert.False(panel.activeSelf);
        Assert.Equal(5, GameManager.Instance.GetSpeed());
    }

    [Fact]
    public void ATapOnThePetMakesItsPowerUpCurrentAndUnlocksIt()
    {
        PowerUp pet = PowerUpsManager.Instance.PowerUps[0];
        GameObject petObject = new GameObject("Pet");
        petObject.transform.position = new Vector3(50, 50, 0);
        petObject.AddComponent<BoxCollider>();
        petObject.AddComponent<PetUnlocker>().PetToUnlock = pet;
        Meet(Tutorial.TutorialClass.Pet, Tutorial.Action.Tap);
        // Tapping the pet closes the panel, makes its power-up current and unlocks it.
        Tap(50, 50);
        Assert.False(panel.activeSelf);
        Assert.Same(pet, troop.currentPowerUp);
        Assert.True(pet.IsUnlocked);
    }
}
