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
        Assert.Equal(rise.Concat(new[] { 100f, 100f, 75f, 50f, 25f, 0f, 0f }), shown);
    }
}
