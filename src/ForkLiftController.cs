/*
 * A one-shot drive-by run from FixedUpdate as a three-step state machine. It waits out
 * TimeUntilDriveby, then starts the engine sound and drives along its local x axis. Once its world
 * x passes 25, it stops the engine and sounds the horn. Done has no case, so the object then stays
 * put.
 */
using UnityEngine;

public class ForkLiftController : MonoBehaviour
{
    public enum ForkliftState
    {
        Waiting,
        Driving,
        Done
    }

    public float Speed;
    public float TimeUntilDriveby;
    private ForkliftState state;
    public AudioSource engine;
    public AudioSource horn;

    public ForkliftState State
    {
        get { return state; }
    }

    public void Start()
    {
        state = ForkliftState.Waiting;
    }

    public void FixedUpdate()
    {
        switch (state)
        {
            case ForkliftState.Waiting:
                TimeUntilDriveby -= Time.fixedDeltaTime;
                if (TimeUntilDriveby <= 0)
                {
                    engine.Play();
                    state = ForkliftState.Driving;
                }
                break;
            case ForkliftState.Driving:
                // Moves Speed times the step on each fixed step; for example, Speed 5 with a 0.02
                // s step moves 0.1 units.
                transform.Translate(new Vector3(Speed * Time.fixedDeltaTime, 0, 0));
                if (transform.position.x > 25)
                {
                    engine.Stop();
                    horn.Play();
                    state = ForkliftState.Done;
                }
                break;
        }
    }
}
