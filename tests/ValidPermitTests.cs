/*
 * Plays the permit round alone, where the spawner leaves one worker without a permit. DropWorker
 * starts a fresh host, picks that worker, drags it to a target and releases, then waits 2 s and
 * checks the worker is back at its start. Dropped on PermitProvider, the worker gets the permit,
 * loses its collider and shows its Permit sprite. Dropped anywhere else, it keeps its collider and
 * stays without a permit.
 */
using System.Linq;
using Example;
using Game.ValidPermit;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The permit round played alone: the spawner leaves one worker without a permit.
    /// </summary>
    public class ValidPermitTests
    {
        private static CharacterController DropWorker(string move)
        {
            Host host = TestHost.Start();
            host.LoadScene("ValidPermit");
            // The worker without a permit is the only one with an enabled collider. Single throws
            // unless exactly one such worker exists.
            CharacterController worker = UnityEngine.Object.FindObjectsOfType<CharacterController>().Single(c => c.GetComponent<Collider2D>().enabled);
            Vector3 home = worker.transform.position;

            // Presses Worker, moves the pointer by the given command, releases, then waits 2 s for
            // the worker to walk back.
            host.RunScript(new[] { "down Worker", move, "up", "wait 2" });

            // The worker ends where it started in both outcomes, with or without the permit.
            Assert.Equal(home, worker.transform.position);
            return worker;
        }

        [Fact]
        public void AWorkerDroppedAtTheProviderGetsThePermit()
        {
            CharacterController worker = DropWorker("move PermitProvider");

            Assert.Equal(CharacterState.HasPermit, worker.State);
            // Once the permit is given the collider is off, so this worker no longer matches the
            // enabled-collider lookup used to pick it.
            Assert.False(worker.GetComponent<Collider2D>().enabled);
            Assert.True(worker.transform.FindChild("Permit").GetComponent<SpriteRenderer>().enabled);
        }

        [Fact]
        public void AWorkerDroppedElsewhereWalksBackWithoutOne()
        {
            CharacterController worker = DropWorker("move 0 4");

            Assert.Equal(CharacterState.NoPermit, worker.State);
            Assert.True(worker.GetComponent<Collider2D>().enabled);
            Assert.False(worker.transform.FindChild("Permit").GetComponent<SpriteRenderer>().enabled);
        }
    }
}
