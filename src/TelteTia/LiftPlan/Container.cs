/*
 * Serializable data for one container slot: its number and the down and up positions set in the
 * inspector, plus a runtime link to the ContainerController spawned for it. ContainerFactory fills
 * Controller so the fork lifter can reach the visual object through the planning.
 */
using System;
using Spine;
using UnityEngine;

namespace TelteTia.LiftPlan
{
    [Serializable]
    public class Container
    {
        /// <summary>
        /// Not serialized. ContainerFactory.Create assigns it at runtime.
        /// </summary>
        private ContainerController controller;

        [SerializeField] private int nr;

        [SerializeField] private Vector3 downPosition;

        [SerializeField] private Vector3 upPosition;

        public int Nr
        {
            get { return nr; }
        }

        public Vector3 DownPosition
        {
            get { return downPosition; }
        }

        public Vector3 UpPosition
        {
            get { return upPosition; }
        }

        public ContainerController Controller
        {
            get { return controller; }
            set { controller = value; }
        }
    }
}
