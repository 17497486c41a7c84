// A plain stand-in for UnityScript's runtime library, which ships with the Unity engine.
using System;

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array array)
        {
            return array.Length;
        }
    }
}
