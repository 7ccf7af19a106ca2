/*
 * Spawns one fork lifter under this GameObject as soon as Zenject injects the factory, so no
 * separate start call is needed.
 */
using UnityEngine;
using Zenject;

namespace TelteTia.LiftPlan
{
    public class ForkLifterSpawner: MonoBehaviour
    {
        private ForkLifterFactory factory;

        [PostInject]
        public void SetContainerFactory(ForkLifterFactory factory)
        {
            this.factory = factory;
            SpawnForkLifter();
        }

        public void SpawnForkLifter()
        {
            factory.Create(gameObject);
        }
    }
}
