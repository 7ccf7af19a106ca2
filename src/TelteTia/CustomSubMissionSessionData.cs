/*
 * Holds per-level session data: the allotted time, the remaining time and the level result, all
 * serialized by Unity.
 */
using UnityEngine;

namespace TelteTia
{
    public class CustomSubMissionSessionData
    {
        [SerializeField]
        private float timeForScenario;
        
        [SerializeField]
        private float timeLeft;

        [SerializeField]
        private SubMissionResult levelResult;

        public float TimeForScenario
        {
            get { return timeForScenario; }
            set { timeForScenario = value; }
        }

        public float TimeLeft
        {
            get { return timeLeft; }
            set { timeLeft = value; }
        }

        public SubMissionResult LevelResult
        {
            get { return levelResult; }
            set { levelResult = value; }
        }
    }
}
