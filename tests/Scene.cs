using System;
using System.IO;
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

    protected static GameObject Prefab<T>(string name) where T : Component, new()
    {
        var prefab = new GameObject(name, true);
        prefab.AddComponent<T>();
        return prefab;
    }

    /// <summary>The animated head, named as CropTexture finds it.</summary>
    protected static Scr_HeadMeshAniCon AnimatedHead()
    {
        var head = Head("Meshhead-PAR-ANI-COL");
        var script = head.AddComponent<Scr_HeadMeshAniCon>();
        script.anim = head.AddComponent<Animator>();
        script.ani = Prefab<Scr_AuAni>("ani");
        script.thenewhead = Head("thenewhead", true);
        return script;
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

    /// <summary>What the scripts log while it runs.</summary>
    protected static string Output(Action run)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { run(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
