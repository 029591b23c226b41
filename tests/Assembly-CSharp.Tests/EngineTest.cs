using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    // Each test starts a fresh engine stand-in with its own data folder (PlayerPrefs, saved files).
    public abstract class EngineTest : IDisposable
    {
        protected EngineTest()
        {
            Host.DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Host.Reset("Game");
        }

        public virtual void Dispose()
        {
            Host.Reset();
            if (Directory.Exists(Host.DataPath)) Directory.Delete(Host.DataPath, true);
        }
    }
}
