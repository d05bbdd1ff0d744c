/*
 * Hides pawn name labels only while the colonist bar portraits are being drawn, leaving labels
 * drawn from anywhere else untouched. At startup the static constructor patches the colonist
 * drawing method with a prefix that raises a shared flag and a postfix that lowers it. It then
 * patches the label drawing method with a prefix that reads that flag. Any exception during
 * patching is caught and logged as an error.
 */
using System;
using System.Reflection;
using HarmonyLib;
using Verse;
using UnityEngine;
using RimWorld;
using System.Collections.Generic;

namespace PawnNameVanisherPortrait
{
    /// <summary>
    /// This attribute makes the game run the static constructor at startup, which is when every
    /// patch here is applied.
    /// </summary>
    [StaticConstructorOnStartup]
    public static class VanisherPortraitCore
    {
        // ====================================================================
        // Track when we are drawing the Portrait (Left Column)
        // ====================================================================
        public static bool IsDrawingColonistBar = false;

        static VanisherPortraitCore()
        {
            IsDrawingColonistBar = false;
            var harmony = new Harmony("sentinel.pawn.vanisher.portrait");

            try
            {
                // 1. Enter Portrait Zone (Set Flag)
                var method = AccessTools.Method(typeof(ColonistBarColonistDrawer), "DrawColonist");
                // If this lookup returns null, the flag is never raised, so the label prefix lets
                // every name through.
                if (method != null)
                {
                    harmony.Patch(method,
                        prefix: new HarmonyMethod(typeof(VanisherPortraitCore), nameof(Prefix_DrawColonist)),
                        postfix: new HarmonyMethod(typeof(VanisherPortraitCore), nameof(Postfix_DrawColonist))
                    );
                }

                // 2. The Mute (Only active inside Portrait Zone)
                MethodInfo drawPawnLabelMethod = AccessTools.Method(typeof(GenMapUI), "DrawPawnLabel",
                    new Type[] { typeof(Pawn), typeof(Vector2), typeof(float), typeof(float), typeof(Dictionary<string, string>), typeof(GameFont), typeof(bool), typeof(bool) });
                
                // If the exact eight-parameter overload isn't found, look the method up by name
                // alone.
                if (drawPawnLabelMethod == null) drawPawnLabelMethod = AccessTools.Method(typeof(GenMapUI), "DrawPawnLabel");

                if (drawPawnLabelMethod != null)
                {
                    harmony.Patch(drawPawnLabelMethod, 
                        prefix: new HarmonyMethod(typeof(VanisherPortraitCore), nameof(Prefix_Mute)));
                    
                    // This message is logged only once the label patch has been applied.
                    Log.Message("[Pawn Name Vanisher - Portrait] Surgical Mute: Portrait names hidden, Map names preserved.");
                }
            }
            catch (Exception ex)
            {
                Log.Error("[Pawn Name Vanisher - Portrait] Critical Failure: " + ex.Message);
            }
        }

        // ====================================================================
        // Flag Management
        // ====================================================================
        private static void Prefix_DrawColonist() => IsDrawingColonistBar = true;
        private static void Postfix_DrawColonist() => IsDrawingColonistBar = false;

        // ====================================================================
        // The Silencer
        // ====================================================================
        private static bool Prefix_Mute()
        {
            // Kill names ONLY IF we are drawing the colonist bar
            if (IsDrawingColonistBar) 
            {
                // When a Harmony prefix returns false, the original method is skipped, so this
                // label is never drawn.
                return false;
            }
            return true; // Otherwise, let the game draw names
        }
    }
}
