using UnityEngine;

public class ParticleUnscaled : MonoBehaviour {

    // Add this script to a particle gameobject and the particle
    // will no longer be affected by timescales.

    // When this is enabled you need to call SimulatePart() from the
    // object you want to destory or stop. From that script you need to
    // event wait 1 frame (yield return null;) before setting SetActive(false)
    // OR destroying the object. Also, disable Particle Emitter when you
    // want the particle to be deleted.

    public bool simulate;
    double lastTime;

    public ParticleSystem particle;

    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    // Use this for initialization
    void Start() {
        lastTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update() {
        // This is the real time since the previous frame, which Time.timeScale does not change.
        float deltaTime = (Time.realtimeSinceStartup - (float)lastTime);
        if (simulate)
        {
            // This advances the existing particles by real elapsed time without restarting the
            // system.
            particle.Simulate(deltaTime, true, false);
        }
        // This is refreshed every frame even while not simulating, so the first simulated step
        // covers one frame rather than all the idle time.
        lastTime = Time.realtimeSinceStartup;
    }

    public void SimulatePart()
    {
        simulate = true;
    }
}
