/*
 * Tests timed effects: morphs spawned by a held arrow, the lifetimes of morph and ani copies, and
 * the cube turning once per HoloPlay view. A frame is 1/64 second, so 64 frames make one second.
 */
using HoloPlaySDK;
using HoloPlaySDK_Tests;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : Scene
{
    [Fact]
    public void AHeldArrowSpawnsAMorphAtOnceAndAnotherThreeSecondsLater()
    {
        var audio = new GameObject("audio").AddComponent<Scr_AudioControl>();
        audio.morph = new GameObject("morph", true);
        Run(1, "up");
        Assert.Equal(1, Count("morph(Clone)"));
        // Frames 2 to 193 run at times 1/64 to 192/64 = 3 without a new spawn; the next frame, at
        // 193/64, spawns the second morph.
        Run(192, "up");
        Assert.Equal(1, Count("morph(Clone)"));
        Run(1, "up");
        Assert.Equal(2, Count("morph(Clone)"));
    }

    [Fact]
    public void MorphGoesAfterThreeSecondsAndAniAfterFive()
    {
        Object.Instantiate(Prefab<Scr_AuMorph>("morph"), default, default);
        Object.Instantiate(Prefab<Scr_AuAni>("ani"), default, default);
        // These 192 frames run at times 0 to 191/64, so the morph is still there; the next frame,
        // at time 3, removes it, and ani goes likewise in the 321st frame, at time 5.
        Run(3 * 64);
        Assert.Equal(1, Count("morph(Clone)"));
        Run(1);
        Assert.Equal(0, Count("morph(Clone)"));
        Run(2 * 64 - 1);
        Assert.Equal(1, Count("ani(Clone)"));
        Run(1);
        Assert.Equal(0, Count("ani(Clone)"));
    }

    [Fact]
    public void TheCubeTurnsWithEachViewUntilItIsDestroyed()
    {
        new GameObject("holoplay").AddComponent<HoloPlay>();
        var cube = new GameObject("cube");
        cube.AddComponent<HoloPlayOnViewRenderTest>();
        var angles = new List<float>();
        System.Action<int> record = view => angles.Add(cube.transform.localEulerAngles.x);
        HoloPlay.onViewRender += record;
        Run(1);
        // View 16 of 32 reads 16 × 150 / 32 = 75.
        Assert.Equal(75f, angles[16]);
        Assert.Equal(Enumerable.Range(0, 32).Select(view => view * 150f / 32), angles);
        Object.Destroy(cube);
        Run(1);
        cube.transform.localEulerAngles = new Vector3(0, 0);
        Run(1);
        HoloPlay.onViewRender -= record;
        Assert.Equal(0f, cube.transform.localEulerAngles.x);
    }
}
