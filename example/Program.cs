/*
 * Does the game's part, which can't be had here, and no more: runs the static constructor of
 * every type in the mod's assembly marked [StaticConstructorOnStartup], as the game does at
 * startup, then draws each pawn named on the command line on the colonist bar and on the map.
 */
using System;
using System.Runtime.CompilerServices;
using RimWorld;
using UnityEngine;
using Verse;

namespace PawnNameVanisherPortrait.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            foreach (Type type in typeof(VanisherPortraitCore).Assembly.GetTypes())
            {
                if (type.IsDefined(typeof(StaticConstructorOnStartupAttribute), false))
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }

            var drawer = new ColonistBarColonistDrawer();
            foreach (string name in args)
            {
                var pawn = new Pawn(name);
                drawer.DrawColonist(pawn);
                GenMapUI.DrawPawnLabel(pawn, new Vector2(10f, 20f), 1f, 9999f, null, GameFont.Tiny, true, true);
            }
        }
    }
}
