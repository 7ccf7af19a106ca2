/*
 * Sets up the override puzzle in Start. It finds the characters, picks a layout from the session
 * difficulty, and looks characters 1 to 3 up by CharNumber. Each layout gives those characters a
 * starting thumb state and registers links between them with AddcharacterDependency. The layouts
 * differ only in those states and links, and this class sets them up once.
 */
using System.Collections.Generic;
using System.Linq;
using TelteTia;
using UnityEngine;
namespace Game.OverrideEquipment
{
    public class PuzzeSpawner : MonoBehaviour
    {
        private List<CharacterController> characters;
        /// <summary>
        /// Found in Start, not assigned in the Inspector; a scene without a ScenarioManager makes
        /// the null check below throw.
        /// </summary>
        private ScenarioManager ScenarioManager;

        public void Start()
        {
            // Collected in Start, so this runs after every object's Awake, including
            // OverrideEquipmentManager's subscriptions to character changes.
            characters = FindObjectsOfType<CharacterController>().ToList();
            ScenarioManager = FindObjectOfType<ScenarioManager>();
            // With no session, the Level2 layout is used; VeryVeryVeryVeryHard sets nothing.
            if (ScenarioManager.gameSessionService != null)
            {
                // None and Easy both use Level1(); from Moderate (2) up each difficulty uses the
                // layout of its number.
                switch (ScenarioManager.gameSessionService.Difficulty)
                {
                    case Torrotec.Framework.Difficulty.None:
                        Level1();
                        break;
                    case Torrotec.Framework.Difficulty.Easy:
                        Level1();
                        break;
                    case Torrotec.Framework.Difficulty.Moderate:
                        Level2();
                        break;
                    case Torrotec.Framework.Difficulty.Hard:
                        Level3();
                        break;
                    case Torrotec.Framework.Difficulty.VeryHard:
                        Level4();
                        break;
                    case Torrotec.Framework.Difficulty.VeryVeryHard:
                        Level5();
                        break;
                    case Torrotec.Framework.Difficulty.VeryVeryVeryHard:
                        Level6();
                        break;
                }
            }
            else
            {
                Level2();
            }
        }

        /// <summary>
        /// No links here: characters 1 and 3 start ThumbDown and 2 starts ThumbUp. Find returns
        /// null, and the call throws, if no character has that CharNumber.
        /// </summary>
        private void Level1()
        {
            characters.Find(c => c.CharNumber == 1).SetState(CharacterState.ThumbDown);
            characters.Find(c => c.CharNumber == 2).SetState(CharacterState.ThumbUp);
            characters.Find(c => c.CharNumber == 3).SetState(CharacterState.ThumbDown);
        }

        /// <summary>
        /// Only 1 and 2 start ThumbDown, with one link from character 2 to character 3.
        /// </summary>
        private void Level2()
        {
            characters.Find(c => c.CharNumber == 1).SetState(CharacterState.ThumbDown);
            characters.Find(c => c.CharNumber == 2).SetState(CharacterState.ThumbDown);
            characters.Find(c => c.CharNumber == 3).SetState(CharacterState.ThumbUp);

            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 3));
        }

        /// <summary>
        /// Only 2 starts ThumbDown; it gets links to both 3 and 1, in that order, and nothing links
        /// back to it.
        /// </summary>
        private void Level3()
        {
            characters.Find(c => c.CharNumber == 1).SetState(CharacterState.ThumbUp);
            characters.Find(c => c.CharNumber == 2).SetState(CharacterState.ThumbDown);
            characters.Find(c => c.CharNumber == 3).SetState(CharacterState.ThumbUp);

            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 3));
            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 1));
        }

        /// <summary>
        /// All three start ThumbDown. Links run both ways between 2 and 3 and between 1 and 2, so
        /// character 2 is linked to both others while 1 and 3 are not linked to each other.
        /// </summary>
        private void Level4()
        {
            characters.Find(c => c.CharNumber == 1).SetState(CharacterState.ThumbDown);
            characters.Find(c => c.CharNumber == 2).SetState(CharacterState.ThumbDown);
            characters.Find(c => c.CharNumber == 3).SetState(CharacterState.ThumbDown);

            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 3));
            characters.Find(c => c.CharNumber == 3).AddcharacterDependency(characters.Find(c => c.CharNumber == 2));
            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 1));
            characters.Find(c => c.CharNumber == 1).AddcharacterDependency(characters.Find(c => c.CharNumber == 2));
        }

        /// <summary>
        /// Same four links as Level4; only 1 and 3 start ThumbDown.
        /// </summary>
        private void Level5()
        {
            characters.Find(c => c.CharNumber == 1).SetState(CharacterState.ThumbDown);
            characters.Find(c => c.CharNumber == 2).SetState(CharacterState.ThumbUp);
            characters.Find(c => c.CharNumber == 3).SetState(CharacterState.ThumbDown);

            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 3));
            characters.Find(c => c.CharNumber == 3).AddcharacterDependency(characters.Find(c => c.CharNumber == 2));
            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 1));
            characters.Find(c => c.CharNumber == 1).AddcharacterDependency(characters.Find(c => c.CharNumber == 2));
        }

        /// <summary>
        /// Same four links as Level4; only 3 starts ThumbDown. From Level4 to Level6 the links stay
        /// fixed and only the starting states change.
        /// </summary>
        private void Level6()
        {
            characters.Find(c => c.CharNumber == 1).SetState(CharacterState.ThumbUp);
            characters.Find(c => c.CharNumber == 2).SetState(CharacterState.ThumbUp);
            characters.Find(c => c.CharNumber == 3).SetState(CharacterState.ThumbDown);

            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 3));
            characters.Find(c => c.CharNumber == 3).AddcharacterDependency(characters.Find(c => c.CharNumber == 2));
            characters.Find(c => c.CharNumber == 2).AddcharacterDependency(characters.Find(c => c.CharNumber == 1));
            characters.Find(c => c.CharNumber == 1).AddcharacterDependency(characters.Find(c => c.CharNumber == 2));
        }
    }
}
