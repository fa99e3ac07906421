// Tests: one for each job of ../shared/JOBS.md, through the plugin as the example joins it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using WWAG_Translation;
using WWAG_Translation.Example;
using Xunit;

public class JobTests
{
    /// <summary>
    /// The tests expect each copy of this sprite tag to come out as the word fire.
    /// </summary>
    private const string Glyph = "<sprite=\"spell-glyphs\" name=\"glyphs-fire\" tint=1>";
    private static readonly StringWriter log = new StringWriter();
    private static readonly GlyphTranslatorMod mod;

    /// <summary>
    /// Runs once before any test here, so the log catches the plugin's load lines and every test
    /// shares this one plugin.
    /// </summary>
    static JobTests()
    {
        Console.SetOut(log);
        mod = new GameObject("BepInEx_Manager").AddComponent<GlyphTranslatorMod>();
    }

    [Fact]
    public void LoadLogsBothLines()
    {
        Assert.Contains("[Info   :WWAG Translation] Plugin WWAG Translation is loaded!\n", log.ToString());
        Assert.Contains("\nPlugin enabled\n", log.ToString());
    }

    [Fact]
    public void OnlyOverworldGetsNewController()
    {
        GameObject before = GameObject.Find("GlyphModController");
        SceneManager.LoadScene("scene-title");
        // A title scene must leave the last-made controller in place, and the stub's Find returns
        // the newest object with that name.
        Assert.Same(before, GameObject.Find("GlyphModController"));
        SceneManager.LoadScene("scene-overworld");
        GameObject controller = GameObject.Find("GlyphModController");
        Assert.NotSame(before, controller);
        // The controller's private mod field must hold the same plugin instance made in the static
        // constructor.
        FieldInfo handed = typeof(TranslationController).GetField("mod", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Same(mod, handed.GetValue(controller.GetComponent<TranslationController>()));
    }

    [Fact]
    public void ScanTurnsEveryGlyphIntoItsName()
    {
        SceneManager.LoadScene("scene-overworld");
        // Running frames before the dialogue exists lets the new controller get its Start call
        // from the stub's frame loop.
        Program.RunFrames(5f);
        TextMeshProUGUI text = Program.BuildDialogue("Cast " + Glyph + Glyph + Glyph + "!");
        Program.RunFrames(90f);
        Assert.Equal("Cast firefirefire!", text.text);
        // The stub never removes objects, so the rename keeps this dialogue out of later lookups
        // by name.
        GameObject.Find("dialogue-text(Clone)").name = "closed";
    }

    [Fact]
    public void ScanPassesOverMarkedAndOtherLayouts()
    {
        SceneManager.LoadScene("scene-overworld");
        TextMeshProUGUI marked = Program.BuildDialogue(Glyph);
        GameObject.Find("dialogue-text(Clone)").AddComponent<ProcessedMarker>();
        Program.RunFrames(30f);
        Assert.Equal(Glyph, marked.text);
        GameObject.Find("dialogue-text(Clone)").name = "closed";
        // No assertion follows, so the frames only have to run without an exception for a dialogue
        // that lacks the canvas, fitter and text children.
        GameObject bare = new GameObject("dialogue-text(Clone)");
        Program.RunFrames(3f);
        bare.name = "closed";
    }

    [Fact]
    public void TranslateTurnsAboutAQuarterOfGlyphsAndKeepsTheRest()
    {
        SceneManager.LoadScene("scene-overworld");
        TranslationController controller = GameObject.Find("GlyphModController").GetComponent<TranslationController>();
        string result = controller.TranslateText("a < b<i>" + string.Concat(Enumerable.Repeat(Glyph, 400)) + "</i>");
        // The lone "<" and the italic tags must pass through unchanged, and each of the 400 slots
        // must hold either fire or the untouched tag.
        Assert.Matches("^a < b<i>(fire|" + Regex.Escape(Glyph) + "){400}</i>$", result);
        // Keeping 250 to 350 of the 400 tags means 50 to 150 were turned, around the expected
        // quarter of 100.
        Assert.InRange(Regex.Matches(result, Regex.Escape(Glyph)).Count, 250, 350);
    }
}
