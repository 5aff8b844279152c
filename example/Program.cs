// The start: does the host's part. It builds the scene in code, fields set as the editor would,
// then runs a frame for each line of standard input and prints the live objects after it.
using System;
using System.Collections.Generic;
using System.Linq;
using HoloPlaySDK;
using HoloPlaySDK_Tests;
using UnityEngine;
using UnityEngine.Video;

// A placeholder texture whose pixels differ, so that a crop can be seen.
var texture = new Texture2D(8, 8);
// Pixel i takes red from its column and green from its row, in eighths, so no two pixels match:
// pixel 13 is column 5 of row 1 and gets (0.625, 0.125, 0, 1).
texture.SetPixels(Enumerable.Range(0, 64).Select(i => new Color(i % 8 / 8f, i / 8 / 8f, 0, 1)).ToArray());

// Every head gets a skinned mesh of 8 blend shapes and this one shared texture; with prefab true
// the object stays out of Engine.Objects, so it is never updated or printed and only serves as an
// original to copy.
GameObject Head(string name, bool prefab = false)
{
    var head = new GameObject(name, prefab);
    var renderer = head.AddComponent<SkinnedMeshRenderer>();
    renderer.sharedMesh = new Mesh { blendShapeCount = 8 };
    renderer.material.mainTexture = texture;
    return head;
}

var thenewhead = Head("thenewhead", true);
var ani = new GameObject("ani", true);
ani.AddComponent<Scr_AuAni>();
var morph = new GameObject("morph", true);
morph.AddComponent<Scr_AuMorph>();

var meshhead = Head("Meshhead-PAR-ANI-COL");
var aniCon = meshhead.AddComponent<Scr_HeadMeshAniCon>();
// AddComponent on a scene object runs Awake and OnEnable at once, before these fields are set, so
// only Start, sent on the first frame, sees them.
aniCon.anim = meshhead.AddComponent<Animator>();
aniCon.ani = ani;
aniCon.thenewhead = thenewhead;
var crop = meshhead.AddComponent<CropTexture>();
crop.boxSize = 4;
crop.targetTex = new GameObject("targetTex");
crop.targetTex.AddComponent<Renderer>();
crop.targetTex2 = new GameObject("targetTex2");
crop.targetTex2.AddComponent<Renderer>();

var videoHead = Head("video head");
var headBlendshape = videoHead.AddComponent<Scr_HeadBlendshape>();
headBlendshape.video = videoHead.AddComponent<VideoPlayer>();
headBlendshape.clip = new VideoClip { name = "clip" };
headBlendshape.clip2 = new VideoClip { name = "clip2" };
videoHead.AddComponent<Scr_OffsetTilingAdjust>();

Head("image head").AddComponent<Scr_HeadBlendshapeIMAGE>().morph = morph;
var audio = new GameObject("audio").AddComponent<Scr_AudioControl>();
audio.morph = morph;
audio.ani = ani;
var spawner = new GameObject("spawner").AddComponent<Scr_SpawnNewHead>();
spawner.thenewhead = thenewhead;
var cube = new GameObject("cube");
cube.AddComponent<HoloPlayOnViewRenderTest>();
new GameObject("holoplay").AddComponent<HoloPlay>();
var views = new float[HoloPlay.Config.numViews];
// HoloPlay's Update calls this once per view each frame, so views keeps the cube's x angle at
// every view of the latest frame.
HoloPlay.onViewRender += view => views[view] = cube.transform.localEulerAngles.x;

string V(params float[] xs) => "(" + string.Join(", ", xs.Select(x => x.ToString("0.######"))) + ")";
string V3(Vector3 v) => V(v.x, v.y, v.z);

// Each input line is one step of one or more frames, and its comma-separated items are read as
// spawn, *N for N frames, move X Y, over NAME for the object under the pointer, or a held key;
// "up, *3" holds the up arrow for three frames.
for (string line; (line = Console.ReadLine()) != null;)
{
    var held = new List<string>();
    int frames = 1;
    Engine.mouse = default;
    Engine.pointer = null;
    foreach (var item in line.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
    {
        var words = item.Split(' ');
        // Spawn runs before the frames, so the copy is already in the scene for them; item[5..]
        // drops "over " so that names with spaces work. A held item naming an HP_Button becomes
        // "joystick button N" as HoloPlayButton reads it, but not one starting with a digit, since
        // Enum.TryParse also takes numbers: "1" stays key 1.
        if (item == "spawn")
            spawner.Spawn();
        else if (item.StartsWith('*'))
            frames = int.Parse(item[1..]);
        else if (words[0] == "move")
            Engine.mouse = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
        else if (words[0] == "over")
            Engine.pointer = GameObject.Find(item[5..]);
        else
            held.Add(Enum.TryParse(item, out HP_Button button) && !char.IsDigit(item[0]) ? "joystick button " + (int)button : item);
    }
    Console.WriteLine($"-- time {Time.time:0.######}");
    // The set stays held for all of this line's frames, so a key reads as pressed only in the
    // first; listed again on the next line, it is still the same press.
    Engine.Hold(held.ToArray());
    for (int i = 0; i < frames; i++)
        Engine.Frame();
    foreach (var g in Engine.Objects)
    {
        var shown = $"{g.name}: position {V3(g.transform.position)} rotation {V3(g.transform.rotation.eulerAngles)}";
        var skinned = g.GetComponent<SkinnedMeshRenderer>();
        if (skinned != null)
            shown += " weights " + string.Join(" ", Enumerable.Range(0, 8).Select(skinned.GetBlendShapeWeight));
        var material = g.GetComponent<Renderer>()?.material;
        if (material?.mainTexture is Texture shownTexture)
        {
            var offset = material.GetTextureOffset("_MainTex");
            shown += $" texture {shownTexture.width}x{shownTexture.height} offset {V(offset.x, offset.y)} tiling {V(material.mainTextureScale.x, material.mainTextureScale.y)}";
        }
        if (g.GetComponent<VideoPlayer>() is VideoPlayer player)
            shown += " clip " + player.clip?.name;
        if (g.GetComponent<Animator>() is Animator animator)
            shown += " animator " + (animator.enabled ? "on" : "off");
        if (g == cube)
            shown += " views " + string.Join(" ", views);
        Console.WriteLine(shown);
    }
}
