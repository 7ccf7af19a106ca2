/*
 * StartExtinguishing only arms the move. Update then slides the object toward ExtinguishPosition
 * each frame and calls Extinguish on arrival. Extinguish snaps it into place, plays the sound,
 * loops the Extinguish animation and shows the particles.
 */
using UnityEngine;
using Spine.Unity;

namespace Game.OverrideEquipment
{
    /// <summary>
    /// Moves to a fixed spot and puts out the flame; the state only moves forward from Idle.
    /// </summary>
    public class ExtinguisherController : MonoBehaviour
    {
        private ExtinguisherState state;

        public ExtinguisherState State
        {
            get
            {
                return state;
            }
        }

        [SerializeField]
        private GameObject particles;

        [SerializeField]
        private AudioSource sound;


        /// <summary>
        /// Units per second; from 2 units away the move takes about 0.5 s.
        /// </summary>
        private float speed = 4;

        private Vector3 ExtinguishPosition = new Vector3(7.61f, 4.16f, 0.0f);

        public void StartExtinguishing()
        {
            if (state == ExtinguisherState.Idle)
            {
                state = ExtinguisherState.MovingToFlame;
            }
        }

        public void Extinguish()
        {
            transform.position = ExtinguishPosition;
            sound.Play();
            GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Extinguish", true);
            particles.SetActive(true);
            state = ExtinguisherState.Extinguishing;
        }

        public void Update()
        {
            if (state == ExtinguisherState.MovingToFlame)
            {
                transform.position = Vector3.MoveTowards(transform.position, ExtinguishPosition, speed * Time.deltaTime);

                // Within 0.1 units, the snap in Extinguish closes the remaining gap. It also
                // leaves MovingToFlame, so this runs only once.
                if (Vector3.Distance(transform.position, ExtinguishPosition) < 0.1f)
                {
                    Extinguish();
                }
            }
        }
    }
}
