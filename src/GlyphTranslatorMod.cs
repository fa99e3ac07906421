/*
 * Loads as a BepInEx plugin and, once enabled, listens for scene loads; when the overworld scene
 * loads, it creates a GameObject carrying a TranslationController and passes this plugin to its
 * Init.
 */
using UnityEngine;
using BepInEx;
using TMPro;
using UnityEngine.SceneManagement;

namespace WWAG_Translation
{
    [BepInPlugin("org.WelriNor.Translation", "WWAG Translation", "0.0.3")]
    public class GlyphTranslatorMod : BaseUnityPlugin
    {
        private void Awake()
        {
            Logger.LogInfo("Plugin WWAG Translation is loaded!");
        }

        /// <summary>
        /// Called for every scene load, but only a scene whose name exactly matches the overworld
        /// name gets a new controller object.
        /// </summary>
        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            if (scene.name == "scene-overworld")
            {
                GameObject translationController = new GameObject("GlyphModController");
                translationController.AddComponent<TranslationController>().Init(this);
            }
        }

        private void OnEnable()
        {
            Debug.Log("Plugin enabled");
                        
            // Subscribing here makes OnSceneLoaded run for scenes loaded after the plugin is
            // enabled.
            SceneManager.sceneLoaded += OnSceneLoaded;
        }
    }
}
