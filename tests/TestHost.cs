using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A host on a fresh persistent data folder, as the example starts it.
    /// </summary>
    public static class TestHost
    {
        public static Host Start(int seed = Host.DefaultSeed)
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Application.persistentDataPath);
            return new Host(seed, false);
        }
    }
}
