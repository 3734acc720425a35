/*
 * Maps Type keys to strings through Dictionary's default key comparison, and the constructor adds
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    // Check this out...
    // https://stackoverflow.com/questions/16333659/using-a-type-as-a-dictionary-key
    public class RegistrarDictionary : Dictionary<Type, string>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegistrarDictionary()
        {
        }
    }
}
