/*
 * Provides reflection helpers for fields laid out by position. The static constructor sets two
 * private delegates. GetFieldIntValue reads a public instance property or field by name and
 * converts it to int. GetOrderedFields returns a type's own instance fields, public or not, that
 * carry ParseAttribute, sorted by Position; fields marked 2, 0 and 1 come back in the order 0, 1,
 * 2. ParseAttribute gives each field a position and either a fixed length or a dynamic length
 * together with a member name, plus padding side and character.
 */
using System;
using System.Collections.Concurrent;  //<DoNotObfuscate>
using System.Collections.Generic; //<DoNotObfuscate>
using System.Linq;
using System.Reflection;
 //<DoNotObfuscate>

namespace xCore
{
    public static class xDynamicParsing
    {
        public delegate int GetIntValueDelegate(object obj, string name);
        
        public delegate List<T> GetOrderedDelegate<T>(Type type);

        static xDynamicParsing()
        {
            GetFieldIntValue = (value, name) =>
            {
                // InvokeMember looks up a property or a field of that name and throws if neither
                // exists. Convert.ToInt32 turns a short 5 or the string "5" into 5 and a null
                // value into 0.
                return Convert.ToInt32(value.GetType().InvokeMember(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.GetField, null, value, new object[0]));
            };

            GetOrderedFields = new GetOrderedDelegate<System.Reflection.FieldInfo>((Type type)
            =>
            {
                // DeclaredOnly leaves out inherited fields, and fields without ParseAttribute are
                // dropped before sorting.
                return type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField)
                   .Where(x => Attribute.IsDefined(x, typeof(ParseAttribute)))
                   .OrderBy(x => ((ParseAttribute)Attribute.GetCustomAttribute(x, typeof(ParseAttribute))).Position)
                   .ToList();
            });
        }

        public class ParseAttribute : Attribute
        {
            /// <summary>
            /// Position is the only property that can be read, and only inside this assembly; the
            /// other settings are write-only.
            /// </summary>
            public int Position { internal get => _Position; set => _Position = value; }
            private int _Position;
            public int Length { set => _Length = value; }
            private int _Length;
            public bool IsDynamicLength { set => _IsDynamicLength = value; }
            private bool _IsDynamicLength;
            public string LengthName { set => _LengthName = value; }
            private string _LengthName;
            public bool PadRight { set => _PadRight = value; }
            private bool _PadRight;
            public char PaddingChar { set => _PaddingChar = value; }
            private char _PaddingChar;

            /// <summary>
            /// Fixed-length form: IsDynamicLength stays false and LengthName stays null. PadRight
            /// and PaddingChar keep false and '\0' unless they are set as named arguments.
            /// </summary>
            public ParseAttribute(int setPosition, int setLength)
            {
                _Position = setPosition;
                _Length = setLength;
            }

            /// <summary>
            /// Dynamic-length form: Length stays 0, and the length is tied to the member named by
            /// setLengthName.
            /// </summary>
            public ParseAttribute(int setPosition, bool setIsDynamicLength, string setLengthName)
            {
                _Position = setPosition;
                _IsDynamicLength = setIsDynamicLength;
                _LengthName = setLengthName;
            }
        }

        private static GetOrderedDelegate<FieldInfo> GetOrderedFields;
        private static GetIntValueDelegate GetFieldIntValue;
    }
}
