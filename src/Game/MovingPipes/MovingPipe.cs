using UnityEngine;

namespace Game.MovingPipes
{
    /// <summary>
    /// A pipe that starts moving along Velocity once activated.
    /// </summary>
    public class MovingPipe : MonoBehaviour
    {
        public Vector3 Velocity = new Vector3(-6f, 0f, 0f);
        private bool isMoving;

        public void Activate()
        {
            isMoving = true;
        }

        public void Update()
        {
            if (isMoving)
            {
                transform.Translate(Velocity * Time.deltaTime);
            }
        }
    }
}
