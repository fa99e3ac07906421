/*
 * Every 1.5 seconds, looks for a spawned dialogue-text clone and walks its canvas, fitter and text
 * children to a TextMeshPro label. It rewrites that label's text through TranslateText, which
 * swaps some spell-glyph sprite tags for their bare glyph names. ShouldTranslateGlyph decides each
 * swap at random. Init stores the owning plugin.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using System.Text;
using System.Text.RegularExpressions;

namespace WWAG_Translation
{
    public class TranslationController : MonoBehaviour
    {
        private GlyphTranslatorMod mod;
        /// <summary>
        /// Starting far in the past means the first dialogue found always records the time: 0 -
        /// (-3000) = 3000, which is more than 50.
        /// </summary>
        private float lastTalkTime = -3000f;

        public void Init(GlyphTranslatorMod mod)
        {
            this.mod = mod;
        }

        private void Start()
        {
            Debug.Log("Starting routine");
            StartCoroutine(ScanAndTranslateTextRoutine());
        }

        private IEnumerator ScanAndTranslateTextRoutine()
        {
            while (true)
            {
                // Check for dialogue text game objects
                GameObject dialogueTextObj = GameObject.Find("dialogue-text(Clone)");
                // GameObject.Find returns one active object with that exact name, and work
                // proceeds only if that object lacks a ProcessedMarker.
                if (dialogueTextObj && !dialogueTextObj.GetComponent<ProcessedMarker>())
                {
                    Debug.Log("Found Dialogue to translate");

                    // Record the Time
                    if (Time.time - lastTalkTime > 50f)
                    {
                        lastTalkTime = Time.time;
                    }

                    // Find the TextMeshProUGUI components and translate
                    Transform canvasTransform = dialogueTextObj.transform.Find("canvas");
                    
                    // If any child in the canvas, fitter, text chain is missing, this poll does
                    // nothing and the loop tries again on the next pass.
                    if (canvasTransform)
                    {
                        Transform fitterTransform = canvasTransform.Find("fitter");
                        if (fitterTransform)
                        {
                            Transform textTransform = fitterTransform.Find("text");
                            if (textTransform)
                            {
                                TextMeshProUGUI textComponent = textTransform.GetComponent<TextMeshProUGUI>();
                                if (textComponent)
                                {
                                    // The label holds the rewritten text, so a later poll of the
                                    // same object sees tags already replaced as plain names and
                                    // gives each remaining tag another random chance.
                                    textComponent.text = TranslateText(textComponent.text);
                                }
                            }
                        }
                    }
                }

                // Waits in scaled game time; the loop ends only when the object is destroyed or
                // deactivated.
                yield return new WaitForSeconds(1.5f);
            }
        }

        private void Update()
        {
            if (PlayerInteractedWithNPC())
            {
                HandleNPCInteraction();
            }
        }

        private bool PlayerInteractedWithNPC()
        {
            return false;
        }

        private void HandleNPCInteraction()
        {
        }

        public bool ShouldTranslateGlyph()
        {
            // Range over floats includes both ends, so each call returns true about a quarter of
            // the time.
            return UnityEngine.Random.Range(0f, 100f) > 75f;
        }

        /// <summary>
        /// Empty input gives no matches and returns an empty string; null makes Regex.Matches
        /// throw.
        /// </summary>
        public string TranslateText(string input)
        {
            Debug.Log("Translating text");
            StringBuilder sb = new StringBuilder();

            // Regex to match and replace glyphs
            MatchCollection matches = Regex.Matches(input, "<sprite=\"spell-glyphs\" name=\"glyphs-(?<glyph>\\w+)\" tint=1>|(?<other>[^<]+|<)");

            foreach (Match match in matches)
            {
                if (match.Groups["glyph"].Success)
                {
                    // Translate the glyph
                    if (ShouldTranslateGlyph())
                    {
                        // The whole tag is replaced by its captured name, such as fire.
                        sb.Append(match.Groups["glyph"].Value);
                    }
                    else
                    {
                        sb.Append(match.Value);
                    }
                }
                else if (match.Groups["other"].Success)
                {
                    // Plain text and stray '<' are copied unchanged, so the output differs from
                    // the input only where tags were replaced.
                    sb.Append(match.Groups["other"].Value);
                }
            }

            return sb.ToString();
        }
    }
}
