/*
 * Plays a ladder-climb animation on start and, when that animation completes, picks the ending by
 * whether Secure was called first. A secured character gets a frozen fall; an unsecured one gets a
 * splat and a delayed death sound. ReneDone is raised in both branches. Secure plays the vest
 * sound, shows the vest attachment and sets the flag that IsSecured reports.
 */
using System;
using UnityEngine;

public class ClimbingReneController : MonoBehaviour, IReneAtHeightController
{
    private bool isSecured;
    public AudioSource VestOn;
    public AudioSource Ladder;
    public AudioSource Die;
    public event EventHandler ReneDone;
    public Spine.Unity.SkeletonAnimation SkeletonAnimation;
    public bool IsSecured
    {
        get { return isSecured; }
    }

    private void Start()
    {
        var state = SkeletonAnimation.state;
        state.TimeScale = 1;
        state.SetAnimation(0, "Stairs", false);
        state.Complete += OnLadderClimbed;
        Ladder.Play();
    }

    private void OnLadderClimbed(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        // Unsubscribing first means only the climb's completion picks an ending, not the
        // completion of the follow-up animation set below.
        state.Complete -= OnLadderClimbed;
        state.ClearTrack(0);

        if (isSecured)
        {
            Ladder.Stop();
            state.SetAnimation(trackIndex, "Stairs Falling", false);
            // A state time scale of 0 stops the Spine state from advancing, so the fall animation
            // holds instead of playing through.
            state.TimeScale = 0;
            InvokeDone();
        }
        else
        {
            Ladder.Stop();
            Die.PlayDelayed(2.2f);
            state.SetAnimation(trackIndex, "Stairs Splat", false);
            InvokeDone();
        }
    }

    public void InvokeDone()
    {
        if (ReneDone != null)
            ReneDone(this, new EventArgs());
    }


    public void Secure()
    {
        VestOn.Play();
        SkeletonAnimation.skeleton.SetAttachment("Body_Clothes_Vest", "Body_Clothes_Vest");
        isSecured = true;
    }
}
