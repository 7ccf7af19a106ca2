using UnityEngine;
using Zenject;

namespace Torrotec.Framework.Pooling
{
    /// <summary>
    /// Creates pooled instances through the container, so their scripts are injected.
    /// </summary>
    public class ZenjectStrategy : IObjectCreationStrategy
    {
        private readonly DiContainer container;

        public ZenjectStrategy(DiContainer container)
        {
            this.container = container;
        }

        public GameObject Create(GameObject gameObject)
        {
            return container.InstantiatePrefab(gameObject);
        }
    }
}
