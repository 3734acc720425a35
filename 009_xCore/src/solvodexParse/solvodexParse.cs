/*
 * Contains EMV helpers for rewriting bytes in a buffer at a moving cursor and for adding
 * dictionary entries without key clashes.
 */
using System.Collections.Generic;
using System.Linq;

namespace xCore.solvodexParse
{
    public sealed class EMV
    {
        public class TagParser
        {
            public int position;
            public byte[] data;

            public TagParser(byte[] data, int startPosition)
            {
                position = startPosition;
                this.data = data;
            }

            /// <summary>
            /// Replaces length bytes at the cursor with dataToInsert and moves the cursor past the
            /// inserted bytes; e.g. data 1,2,3,4,5 at position 1 with ModifyNext(2, [9]) gives
            /// 1,9,4,5 and position 2.
            /// </summary>
            public void ModifyNext(int length, byte[] dataToInsert)
            {
                var prefix = data.Take(position).ToArray();
                var suffix = data.Skip(position + length).ToArray();

                data = prefix.Concat(dataToInsert).Concat(suffix).ToArray();
                position += dataToInsert.Length;
            }
        }

        public static void AddWithDistinctKey(solvodexDictionary destination, KeyValuePair<string, string> item)
        {
            // Each clash doubles the key with a dash: A becomes A-A, then A-A-A-A, until the key
            // is free.
            while (destination.ContainsKey(item.Key))
            {
                item = new KeyValuePair<string, string>(item.Key + "-" + item.Key, item.Value);
            }
            destination.Add(item.Key, item.Value);
        }
    }

    public sealed class solvodexParse
    {
    }
}
