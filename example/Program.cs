// The example start: does the host's part for the plugin, as BepInEx's loader and the game would.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace WWAG_Translation.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The stub raises sceneLoaded inside LoadScene, so the plugin has to exist before the
            // next line, with its Awake and OnEnable already run by AddComponent.
            new GameObject("BepInEx_Manager").AddComponent<GlyphTranslatorMod>();
            SceneManager.LoadScene("scene-overworld");
            // With no argument, a line holding a single sprite tag is used.
            TextMeshProUGUI text = BuildDialogue(args.Length > 0 ? args[0] : "Cast <sprite=\"spell-glyphs\" name=\"glyphs-fire\" tint=1>!");
            RunFrames(60f);
            Console.WriteLine(text.text);
        }

        public static TextMeshProUGUI BuildDialogue(string line)
        {
            // Builds the chain dialogue-text(Clone) > canvas > fitter > text, parenting each new
            // object to the one before it, and puts the text component on the deepest.
            Transform parent = new GameObject("dialogue-text(Clone)").transform;
            foreach (string step in new[] { "canvas", "fitter", "text" })
            {
                GameObject child = new GameObject(step);
                child.transform.SetParent(parent);
                parent = child.transform;
            }
            TextMeshProUGUI text = parent.gameObject.AddComponent<TextMeshProUGUI>();
            text.text = line;
            return text;
        }

        public static void RunFrames(float seconds)
        {
            // Steps of 0.1 give about 600 frames for 60 seconds.
            for (float time = 0f; time < seconds; time += 0.1f)
            {
                MonoBehaviour.RunFrame(0.1f);
            }
        }
    }
}
