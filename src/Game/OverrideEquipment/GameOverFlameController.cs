/*
 * Plays the failure ending: hides the Flame object, starts the flame sound, shows each flame
 * object and kills every character found in Awake.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Spine.Unity;
namespace Game.OverrideEquipment
{
    public class GameOverFlameController : MonoBehaviour
    {
        public List<GameObject> flameObjects;
        public List<CharacterController> characters;

        [SerializeField]
        private AudioSource flameSound;

        public void Awake()
        {
            characters = FindObjectsOfType<CharacterController>().ToList();
        }

        public void StartFlaming()
        {
            // GameObject.Find only finds active objects, so this throws if Flame is already hidden
            // or missing.
            GameObject.Find("Flame").SetActive(false);

            flameSound.Play();
            flameObjects.ForEach(fo =>
            {
                fo.SetActive(true);
                // Advancing each animation by a random 0 to 0.5 s keeps the flames out of step.
                fo.GetComponent<SkeletonAnimation>().state.Update(Random.Range(0.0f, 0.5f));
            });
            characters.ForEach(c => c.Die());
        }
    }
}
