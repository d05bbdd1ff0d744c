/*
 * A plain stand-in for the game (RimWorld's Verse and RimWorld namespaces) and for Unity, which
 * can't be had here. It holds only what the mod calls. "Drawing" a label writes one line with the
 * pawn's name and position to standard output; no other place prints a pawn's name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Verse;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}

namespace Verse
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StaticConstructorOnStartupAttribute : Attribute
    {
    }

    public static class Log
    {
        public static void Message(string text) => Console.Out.WriteLine(text);
        public static void Error(string text) => Console.Error.WriteLine(text);
    }

    public class Pawn
    {
        public string LabelShort;

        public Pawn(string labelShort)
        {
            LabelShort = labelShort;
        }
    }

    public enum GameFont
    {
        Tiny
    }

    public static class GenMapUI
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawPawnLabel(Pawn pawn, Vector2 pos, float alpha, float truncateToWidth,
            Dictionary<string, string> truncatedLabelsCache, GameFont font, bool alwaysDrawBg, bool alignCenter)
        {
            Console.Out.WriteLine("Label " + pawn.LabelShort + " at (" + pos.x + ", " + pos.y + ")");
        }
    }
}

namespace RimWorld
{
    public class ColonistBarColonistDrawer
    {
        // Draws a colonist's entry on the bar: the portrait, then the name label under it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawColonist(Pawn colonist)
        {
            GenMapUI.DrawPawnLabel(colonist, new Vector2(0f, 48f), 1f, 70f, null, GameFont.Tiny, true, true);
        }
    }
}
