using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts from an empty scene: the engine stand-in keeps one scene for the process.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Object.DestroyAll();
    }
}
