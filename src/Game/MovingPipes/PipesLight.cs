/*
 * Shows a light's state by enabling or disabling the SpriteRenderer on the same object; Awake must
 * run before SetGreen or SetRed.
 */
using UnityEngine;
namespace Game.MovingPipes
{
    public class PipesLight : MonoBehaviour
    {
        public int NumberInSequence;
        private SpriteRenderer greenSprite;

        public void Awake()
        {
            greenSprite = GetComponent<SpriteRenderer>();
        }

        public void SetGreen()
        {
            greenSprite.enabled = true;
        }

        public void SetRed()
        {
            greenSprite.enabled = false;
        }
    }
}
