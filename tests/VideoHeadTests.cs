/*
 * Tests the video head's blend shape, turning, clip choice and texture adjustment. Shape0 runs one
 * frame at a time and records shape 0's weight after each, so the expected lists below go frame by
 * frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

public class VideoHeadTests : Scene
{
    readonly GameObject head;
    readonly VideoPlayer video;

    public VideoHeadTests()
    {
        head = Head("head");
        video = head.AddComponent<VideoPlayer>();
        head.AddComponent<Scr_HeadBlendshape>().video = video;
    }

    List<float> Shape0(int frames, params string[] held) =>
        Enumerable.Range(0, frames).Select(_ => { Run(1, held); return Weight(head, 0); }).ToList();

    [Fact]
    public void RightArrowRaisesShape0ByFiveAFrameAndReleaseDropsIt25()
    {
        var shown = Shape0(22, "right").Concat(Shape0(6)).ToList();
        var rise = Enumerable.Range(0, 21).Select(k => 5f * k);
        // Each frame shows the rise of the frame before: 5 × k for the first 21 frames, then
        // capped at 100; the first free frame still shows 100, and each after drops 25 down to 0.
        Assert.Equal(rise.Concat(new[] { 100f, 100f, 75f, 50f, 25f, 0f, 0f }), shown);
    }

    [Fact]
    public void KeysOneToThreeSetTheRiseStep()
    {
        var shown = Shape0(2, "2", "right").Concat(Shape0(1, "3", "right")).Concat(Shape0(1, "1", "right")).Concat(Shape0(1));
        // The steps show a frame late: +15 from key 2 twice, +25 once key 3 has been held, then +5
        // from key 1 on the free frame.
        Assert.Equal(new[] { 0f, 15f, 30f, 55f, 60f }, shown);
    }

    [Fact]
    public void MouseButtonsTurnTheHeadAndTheRightOneShowsClip2()
    {
        var script = head.GetComponent<Scr_HeadBlendshape>();
        script.clip = new VideoClip();
        script.clip2 = new VideoClip();
        // Run leaves Engine.mouse as it is, so this movement holds for every frame below.
        Engine.mouse = new Vector2(1, 2);
        Run(2, "mouse 0");
        Assert.True(video.isPrepared);
        Assert.Equal(new Vector3(20, 10, 0), head.transform.rotation.eulerAngles);
        Assert.Same(script.clip, video.clip);
        Run(1, "mouse 1");
        Assert.Equal(new Vector3(10, 5, 0), head.transform.rotation.eulerAngles);
        Assert.Same(script.clip2, video.clip);
        Run(1);
        Assert.Equal(new Vector3(0, 0, 0), head.transform.rotation.eulerAngles);
        Assert.Same(script.clip, video.clip);
        script.anifacechange = true;
        Run(1);
        Assert.Same(script.clip2, video.clip);
    }

    [Fact]
    public void KeysMoveAndTileTheMainTextureAFrameLate()
    {
        var material = head.GetComponent<Renderer>().material;
        head.AddComponent<Scr_OffsetTilingAdjust>();
        Run(1, "w", "a", "i", "j");
        AssertNear(0, 0, material.GetTextureOffset("_MainTex"));
        AssertNear(-1, -1, material.mainTextureScale);
        // Three held frames give two steps of 0.01 on each axis, counted from the first frame's
        // (0, 0) and (-1, -1).
        Run(2, "w", "a", "i", "j");
        AssertNear(0.02f, -0.02f, material.GetTextureOffset("_MainTex"));
        AssertNear(-0.98f, -1.02f, material.mainTextureScale);
        Run(2, "q", "p");
        AssertNear(0, 0, material.GetTextureOffset("_MainTex"));
        AssertNear(1, 1, material.mainTextureScale);
    }

    /// <summary>
    /// A tolerance is needed, since sums of 0.01 steps in float are not exact.
    /// </summary>
    static void AssertNear(float x, float y, Vector2 actual)
    {
        Assert.Equal(x, actual.x, 0.0001f);
        Assert.Equal(y, actual.y, 0.0001f);
    }
}
