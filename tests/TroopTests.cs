/*
 * Checks how scouts move and react inside a built scene, advancing time in frames of 0.02 s, so
 * frame counts below convert directly to seconds. The tests place, stick, boost or swipe the
 * scouts, then compare positions, collider sizes, order in the troop and played audio against
 * fixed values. Swipes and taps go through simulated input and already run two frames each before
 * the next line executes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TroopTests : SceneTest
{
    [Fact]
    public void SwipingTestPasses()
    {
        // 310 frames is 6.2 s. The scene's own SwipingTest records its result in
        // IntegrationTest.Outcomes, keyed by its game object.
        Run(310);
        Assert.True(IntegrationTest.Outcomes[Object.FindObjectOfType<SwipingTest>().gameObject]);
    }

    [Fact]
    public void ScoutsRunAlongTheGround()
    {
        Scout lead = troop.GetScoutByOrder(0);
        // 25 frames is 0.5 s of running. A y of 0.78 is the ground height that the later tests
        // also check against.
        Run(25);
        Assert.Equal(2.6f, lead.transform.position.x, 0.15f);
        Assert.Equal(0.78f, lead.transform.position.y, 0.01f);
    }

    [Fact]
    public void AFallingScoutLandsAndAFlyingOneIsHeldFiveToSixAboveTheGround()
    {
        Scout lead = troop.GetScoutByOrder(0), second = troop.GetScoutByOrder(1);
        lead.transform.position = new Vector3(0, 3, 0);
        second.transform.position = new Vector3(-1.5f, 3, 0);
        second.IsFlying = true;
        // 0.8 s is long enough for the lead to fall from 3 onto the ground, while the flying scout
        // is held between 5 and 6.
        Run(40);
        Assert.InRange(lead.transform.position.y, 0.75f, 0.85f);
        Assert.InRange(second.transform.position.y, 5, 6);
    }

    [Fact]
    public void AStuckScoutDoesNotAdvanceAndABoostAddsSpeedForAWhile()
    {
        Scout lead = troop.GetScoutByOrder(0);
        lead.SetStuck(true);
        float x = lead.transform.position.x;
        Run(10);
        // While stuck, the scout keeps exactly the same x.
        Assert.Equal(x, lead.transform.position.x);
        lead.SetStuck(false);
        lead.BoostSpeedForMoment(5, 0.2f);
        Run(10);
        // A boost of 5 for 0.2 s moves the scout 2 units in 10 frames, which is 10 units/s. The
        // next 0.2 s moves it only 1 unit, so speed is back to 5 once the boost ends.
        Assert.Equal(x + 2, lead.transform.position.x, 0.15f);
        Run(10);
        Assert.Equal(x + 3, lead.transform.position.x, 0.15f);
    }

    [Fact]
    public void AnUpSwipeJumpsAndADownSwipeDucksForDuckLength()
    {
        Scout lead = troop.GetScoutByOrder(0);
        BoxCollider box = lead.GetComponent<BoxCollider>();
        Swipe(0, 200);
        Run(8);
        // Eight frames after the up swipe, the scout is above 1.3. Another 0.9 s brings it back to
        // the ground band.
        Assert.True(lead.transform.position.y > 1.3f);
        Run(45);
        Assert.InRange(lead.transform.position.y, 0.75f, 0.85f);
        Swipe(0, -200);
        // The collider shrinks to a 0.7 cube within the swipe's own two frames. After 1.6 s both
        // its size and its center are restored.
        Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), box.size);
        Run(80);
        Assert.Equal(lead.boxOrigSize, box.size);
        Assert.Equal(new Vector3(0, lead.boxOrigCenter, 0), box.center);
    }

    [Fact]
    public void SwipesSwitchJumpAndDuckOnlyWhileTheirActionIsOn()
    {
        Scout axe = troop.GetScoutByOrder(0), rope = troop.GetScoutByOrder(1);
        Swipe(200, 0);
        // A right swipe swaps the first two scouts and moves the new lead ahead in x; a left swipe
        // swaps them back.
        Assert.Same(rope, troop.GetScoutByOrder(0));
        Assert.True(rope.transform.position.x > axe.transform.position.x);
        Swipe(-200, 0);
        Assert.Same(axe, troop.GetScoutByOrder(0));

        // With all three actions switched off, the same swipes must leave order, height and
        // collider untouched.
        TouchManager.Instance.SwitchActive(false);
        TouchManager.Instance.JumpActive(false);
        TouchManager.Instance.DuckActive(false);
        Swipe(200, 0);
        Swipe(0, 200);
        Swipe(0, -200);
        Run(5);
        Assert.Same(axe, troop.GetScoutByOrder(0));
        Assert.Equal(0.78f, axe.transform.position.y, 0.01f);
        Assert.Equal(axe.boxOrigSize, axe.GetComponent<BoxCollider>().size);
    }

    [Fact]
    public void ScoutSoundsPlayARandomClipWithThePitchDroppedByTheTimeScale()
    {
        Scout lead = troop.GetScoutByOrder(0), second = troop.GetScoutByOrder(1);
        AudioClip clip = new AudioClip();
        Time.timeScale = 0.5f;
        lead.JumpSoundClips.Add(clip);
        lead.SendMessage("JumpSound");
        Assert.Same(clip, lead.audio.played.Single());
        // With timeScale at 0.5, the pitch is picked between PitchMin and PitchMax and then
        // halved.
        Assert.InRange(lead.audio.pitch, lead.PitchMin * 0.5f, lead.PitchMax * 0.5f);

        second.FailSoundClips.Add(clip);
        second.SendMessage("FailSound");
        // The fail sound from the second scout plays nothing, while the lead's plays and adds to
        // its earlier jump clip.
        Assert.Empty(second.audio.played);
        lead.FailSoundClips.Add(clip);
        lead.SendMessage("FailSound");
        Assert.Equal(2, lead.audio.played.Count);

        lead.FootstepSource = new GameObject("Steps").AddComponent<AudioSource>();
        lead.FootstepSoundClips.Add(clip);
        lead.SendMessage("FootstepSound");
        // Footsteps play through FootstepSource instead of the scout's own audio.
        Assert.Same(clip, lead.FootstepSource.played.Single());
    }

    [Fact]
    public void LostLogsComeFromThePoolAtTheScoutAndAtMostTheLogsOfThisGame()
    {
        Scout lead = troop.GetScoutByOrder(0);
        PlayerWallet.Instance.LogsInThisGame = 2;
        lead.SpawnLostLogs(5);
        Transform[] logs = Object.FindObjectsOfType<Transform>().Where(t => t.name == "LostLog(Clone)").ToArray();
        // Asking for 5 logs gives 2, capped by LogsInThisGame, and all of them appear at the
        // scout's position.
        Assert.Equal(2, logs.Length);
        Assert.All(logs, log => Assert.Equal(lead.transform.position, log.position));
        logs[0].gameObject.SetActive(false);
        lead.SpawnLostLogs(1);
        Assert.True(logs[0].gameObject.activeSelf);
        // The deactivated log is reactivated instead of a new clone being made, so the count stays
        // at 2.
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "LostLog(Clone)"));
    }

    [Fact]
    public void TheSwipeEffectFollowsTheSecondScoutUntilItsLifetimeEnds()
    {
        SwipeAnimationController effect = Object.FindObjectOfType<SwipeAnimationController>();
        // At start, the effect sits one unit above the second scout. After 1 s it has been
        // destroyed.
        Assert.Equal(troop.GetScoutByOrder(1).transform.position + new Vector3(0, 1, 0), effect.transform.position);
        Run(50);
        Assert.Null(Object.FindObjectOfType<SwipeAnimationController>());
    }
}
