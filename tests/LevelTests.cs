/*
 * Scene tests for the level scripts: each one steps the scene with Run and checks how far the
 * background UVs, the ground pieces and the particle time have moved.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void TheBackgroundMeshIsUnsharedAndItsUvsShiftEveryFrame()
    {
        Mesh mesh = Object.FindObjectOfType<BackgroundLevel>().GetComponent<MeshFilter>().mesh;
        Assert.Equal(6, mesh.vertices.Length);
        float u = mesh.uv[0].x;
        Run(1);
        // One Run shifts the first UV by 0.01.
        Assert.Equal(u + 0.01f, mesh.uv[0].x, 0.0001f);
    }

    [Fact]
    public void TheGroundCopiesMoveOnlyWhileTheRunAndTimeGoOnAndJumpAheadPastMinusTen()
    {
        Transform piece = Object.FindObjectOfType<MeshLevel>().transform.GetChild(0);
        float x = piece.localPosition.x;
        Run(1);
        // One Run moves the piece 0.1 to the left.
        Assert.Equal(x - 0.1f, piece.localPosition.x, 0.0001f);
        GameManager.Instance.StopSpeed();
        Run(1);
        GameManager.Instance.ResetSpeed();
        Time.timeScale = 0;
        Run(1);
        // Neither the stopped speed nor a timeScale of 0 moved the piece.
        Assert.Equal(x - 0.1f, piece.localPosition.x, 0.0001f);
        Time.timeScale = 1;
        piece.localPosition = new Vector3(-9.95f, 0, 0);
        Run(1);
        // One step takes -9.95 to -10.05, past -10, and the test expects the piece at 9.8.
        Assert.Equal(9.8f, piece.localPosition.x, 0.0001f);
    }

    [Fact]
    public void ParticlesAdvanceByUnscaledTimeOnceSimulatePartIsCalled()
    {
        ParticleUnscaled particles = Object.FindObjectOfType<ParticleUnscaled>();
        Time.timeScale = 0;
        Run(5);
        Assert.Equal(0, particles.particle.time);
        particles.SimulatePart();
        Run(5);
        // Five steps while timeScale is 0 reach 0.1, so the time runs unscaled.
        Assert.Equal(0.1f, particles.particle.time, 0.0001f);
    }
}
