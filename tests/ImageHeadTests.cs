/*
 * Tests the image head: held keys and HoloPlay buttons raise its blend shapes, released ones lower
 * them, a press spawns a morph at the head, and the pointer over it logs. Ramp staggers the
 * presses so that each shape is held for a different number of frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ImageHeadTests : Scene
{
    readonly GameObject head;

    public ImageHeadTests()
    {
        head = Head("image");
        head.transform.position = new Vector3(1, 2, 3);
        head.AddComponent<Scr_HeadBlendshapeIMAGE>().morph = new GameObject("morph", true);
    }

    /// <summary>Holds the first input, then one more each frame, then none.</summary>
    static void Ramp(params string[] inputs)
    {
        for (int n = 1; n <= inputs.Length; n++)
            Run(1, inputs.Take(n).ToArray());
        Run(1);
    }

    float[] Shapes(params int[] shapes) => shapes.Select(s => Weight(head, s)).ToArray();

    [Fact]
    public void KeysAndHoloPlayButtonsRaiseShapesAndReleaseDropsThemFive()
    {
        Ramp("2", "1", "4", "3", "right ctrl", "right shift");
        // Key 2, held six frames, reads 6 × 1.5 = 9, and right shift, held one frame, reads 1.5;
        // the frame after the release lowers each by 5, stopping at 0.
        Assert.Equal(new[] { 9f, 7.5f, 6f, 4.5f, 3f, 1.5f }, Shapes(0, 1, 2, 3, 5, 7));
        Run(1);
        Assert.Equal(new[] { 4f, 2.5f, 1f, 0f, 0f, 0f }, Shapes(0, 1, 2, 3, 5, 7));
        Run(2);
        Ramp("joystick button 1", "joystick button 0", "joystick button 2", "joystick button 3");
        Assert.Equal(new[] { 6f, 4.5f, 3f, 1.5f }, Shapes(0, 1, 2, 3));
    }

    [Fact]
    public void OnePressSpawnsOneMorphAndOnlyAButtonReleaseRearmsIt()
    {
        Run(3, "2");
        Run(1);
        Run(1, "1");
        // Keys 2 and 1 and button 0 give one morph between them; only after button 0 is let go
        // does button 2 spawn a second.
        Run(1, "joystick button 0");
        Assert.Equal(new Vector3(1, 2, 3), Engine.Objects.Single(g => g.name == "morph(Clone)").transform.position);
        Run(1);
        Run(1, "joystick button 2");
        Assert.Equal(2, Count("morph(Clone)"));
    }

    [Fact]
    public void LogsOverWhileThePointerIsOnTheHead()
    {
        Engine.pointer = head;
        Assert.Equal("over\nover\n", Output(() => Run(2)).ReplaceLineEndings("\n"));
        Engine.pointer = null;
        Assert.Equal("", Output(() => Run(1)));
    }
}
