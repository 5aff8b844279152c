/*
 * Tests the animated head, the crop and the spawner. Each test builds a small scene with the Scene
 * helpers, runs whole frames with keys held, and asserts on clone counts, positions, the
 * animator's state and the cropped pixels. Clones are counted by name, since Instantiate names
 * each copy after its original plus "(Clone)".
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AnimatedHeadTests : Scene
{
    [Fact]
    public void KeyOneCropsTheCentredSquareOntoBothTargetsAndPlaysTheAnimatedHead()
    {
        // Pixel i holds red i, rows bottom first, so with boxSize 2 the centred square is columns
        // 1–2 of rows 1–2: indices 1·4+1 = 5, 6, 9 and 10.
        var texture = new Texture2D(4, 4);
        texture.SetPixels(Enumerable.Range(0, 16).Select(i => new Color(i, 0, 0, 1)).ToArray());
        var head = Head("head");
        head.GetComponent<SkinnedMeshRenderer>().material.mainTexture = texture;
        var crop = head.AddComponent<CropTexture>();
        crop.boxSize = 2;
        crop.targetTex = new GameObject("target");
        crop.targetTex2 = new GameObject("target2");
        var targets = new[] { crop.targetTex, crop.targetTex2 }.Select(t => t.AddComponent<Renderer>()).ToList();
        var animated = AnimatedHead();

        Assert.Equal($"4  4{System.Environment.NewLine}", Output(() => Run(1, "1")));

        var square = new[] { 5, 6, 9, 10 }.Select(i => new Color(i, 0, 0, 1));
        foreach (var target in targets)
            Assert.Equal(square, ((Texture2D)target.material.mainTexture).GetPixels(0, 0, 2, 2));
        Assert.True(animated.anim.enabled);
        Assert.Equal(2, Count("ani(Clone)")); // one from the head's own key, one from Play
    }

    [Fact]
    public void SpaceReplacesTheHeadAtItsStartPlaceAndItsCoroutineStopsWithIt()
    {
        var script = AnimatedHead();
        var place = new Vector3(-4.77f, 0.53f, -3.374461f);
        Run(1);
        Assert.False(script.anim.enabled);
        Assert.Equal(place, script.transform.position);
        Run(1, "space");
        Assert.Equal(1, Count("ani(Clone)"));
        Assert.True(script.anim.enabled);
        Assert.Equal(place, GameObject.Find("thenewhead(Clone)").transform.position);
        Assert.Null(GameObject.Find("Meshhead-PAR-ANI-COL"));
        // Destroying the original also drops its pending waits, so its coroutine never resumes;
        // after one second of frames, the private spacebool, read by reflection, is still false.
        Run(64);
        Assert.False((bool)typeof(Scr_HeadMeshAniCon).GetField("spacebool", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script));
    }

    [Fact]
    public void TwoDoesNothingUntilPlayHasSetSpaceboolAfterAWhile()
    {
        var script = AnimatedHead();
        Run(1, "2");
        Assert.Equal(0, Count("ani(Clone)") + Count("thenewhead(Clone)"));
        Run(1);
        script.gameObject.SendMessage("Play");
        Assert.Equal(1, Count("ani(Clone)"));
        Assert.True(script.anim.enabled);
        Run(35);
        Run(1, "2");
        Assert.Equal(0, Count("thenewhead(Clone)"));
        // The frame without 2 lets the key go, so the next 2 is a fresh press; the clone comes
        // only on that frame, the 38th after Play.
        Run(1);
        Run(1, "2");
        Assert.Equal(1, Count("thenewhead(Clone)"));
    }

    [Fact]
    public void EachSpawnAddsACopyAtTheSpawnersPlace()
    {
        var spawner = new GameObject("spawner").AddComponent<Scr_SpawnNewHead>();
        spawner.thenewhead = Head("thenewhead", true);
        spawner.transform.position = new Vector3(1, 2, 3);
        spawner.transform.rotation = Quaternion.Euler(0, 90, 0);
        spawner.Spawn();
        spawner.Spawn();
        var copies = Engine.Objects.Where(g => g.name == "thenewhead(Clone)").ToList();
        Assert.Equal(2, copies.Count);
        Assert.All(copies, c => Assert.Equal((spawner.transform.position, spawner.transform.rotation), (c.transform.position, c.transform.rotation)));
    }
}
