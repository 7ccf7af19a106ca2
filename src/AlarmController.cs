/*
 * Starts and stops an alarm by pairing an audio source with a looping Spine animation on track 0.
 */
using UnityEngine;
using Spine.Unity;

public class AlarmController : MonoBehaviour
{
    public AudioSource alarmSoundWHOOPWHOOP;
    private SkeletonAnimation skeletonAnimation;
    /// <summary>
    /// Reflects only whether the sound is playing, not the animation track.
    /// </summary>
    public bool IsStarted
    {
        get
        {
            return alarmSoundWHOOPWHOOP.isPlaying;
        }
    }
    public void Awake()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
    }
    public void StartAlarm()
    {
        alarmSoundWHOOPWHOOP.Play();
        // Loops on track 0, which StopAlarm clears.
        skeletonAnimation.state.SetAnimation(0, "animation", true);
    }
    public void StopAlarm()
    {
        alarmSoundWHOOPWHOOP.Stop();
        skeletonAnimation.state.ClearTrack(0);
    }
}
