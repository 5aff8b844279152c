using System.Linq;
using UnityEngine;
using Xunit;

public class AnimatedHeadTests : Scene
{
    [Fact]
    public void KeyOneCropsTheCentredSquareOntoBothTargetsAndPlaysTheAnimatedHead()
    {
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
}
