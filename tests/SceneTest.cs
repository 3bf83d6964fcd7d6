using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// The engine stand-in keeps one scene for the process: each test empties it when done.
public abstract class SceneTest : System.IDisposable
{
    public void Dispose()
    {
        Object.DestroyAll();
    }
}
