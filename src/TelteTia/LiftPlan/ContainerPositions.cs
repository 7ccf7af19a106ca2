/*
 * Scene component holding the inspector-configured list of container slots. Planning copies them,
 * lookups find a slot by Nr or pick one with Random, and gizmos mark both positions of each slot
 * in the editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TelteTia.LiftPlan
{
    public class ContainerPositions: MonoBehaviour
    {
        [SerializeField] private List<Container> Containers;

        public List<Container> GetAll()
        {
            return Containers;
        }

        public Container GetContainer(int nr)
        {
            // Returns the first slot with that number, or null when none matches.
            return Containers.Find(c => c.Nr == nr);
        }

        public Container GetRandom()
        {
            return Containers.Random();
        }

        public void OnDrawGizmos()
        {
            foreach (Container container in Containers)
            {
                Gizmos.DrawCube(container.DownPosition, Vector3.one * 0.3f);
                Gizmos.DrawCube(container.UpPosition, Vector3.one * 0.3f);
            }
        }
    }
}
