using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene() => Engine.Clear();

    /// <summary>A head as the scene has it: a skinned mesh of 8 blend shapes.</summary>
    protected static GameObject Head(string name, bool prefab = false)
    {
        var head = new GameObject(name, prefab);
        head.AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh { blendShapeCount = 8 };
        return head;
    }

    protected static void Run(int frames, params string[] held)
    {
        Engine.Hold(held);
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }

    protected static float Weight(GameObject head, int shape) =>
        head.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(shape);

    protected static int Count(string name) => Engine.Objects.Count(g => g.name == name);
}
