/*
 * Checks, through the console lines the stubs print, that running VanisherPortraitCore's class
 * constructor logs "Surgical Mute", that the colonist bar then prints no pawn name, and that map
 * labels still print it. The constructor's output is captured once into StartupOutput and shared
 * by every test.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using RimWorld;
using UnityEngine;
using Verse;
using Xunit;

namespace PawnNameVanisherPortrait.Tests
{
    public class VanisherPortraitCoreTests
    {
        // The game runs the class constructor once at startup; what it printed is kept here.
        private static readonly string StartupOutput = Capture(() =>
            RuntimeHelpers.RunClassConstructor(typeof(VanisherPortraitCore).TypeHandle));

        private static string Capture(Action action)
        {
            TextWriter original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally so a throwing action cannot leave later output redirected.
                Console.SetOut(original);
            }
            return output.ToString();
        }

        private static void DrawOnMap(Pawn pawn) =>
            GenMapUI.DrawPawnLabel(pawn, new Vector2(10f, 20f), 1f, 9999f, null, GameFont.Tiny, true, true);

        [Fact]
        public void Startup_PatchesAndLogsSurgicalMute()
        {
            Assert.Contains("Surgical Mute", StartupOutput);
        }

        [Fact]
        public void ColonistBar_DoesNotDrawTheName()
        {
            // Reading the field makes its initializer, and so the class constructor, run before
            // the bar is drawn.
            Assert.NotNull(StartupOutput);
            string output = Capture(() => new ColonistBarColonistDrawer().DrawColonist(new Pawn("Alice")));

            Assert.DoesNotContain("Alice", output);
        }

        [Fact]
        public void Map_DrawsTheName_AlsoRightAfterTheColonistBar()
        {
            Assert.NotNull(StartupOutput);
            var pawn = new Pawn("Bob");
            string output = Capture(() =>
            {
                DrawOnMap(pawn);
                new ColonistBarColonistDrawer().DrawColonist(pawn);
                DrawOnMap(pawn);
            });

            // Only the two map lines, each "Label Bob at (10, 20)", may appear; a bar label at (0,
            // 48) between them fails. Windows line endings are normalized first.
            Assert.Equal("Label Bob at (10, 20)\nLabel Bob at (10, 20)\n", output.Replace("\r\n", "\n"));
        }
    }
}
