/*
 * A string dictionary whose indexer setter overwrites or adds, while Add rejects duplicate keys.
 * Both hide the base members, so they apply only when the variable's static type is this class.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace BelviLix.Mobile.Data
{
    public class BaseOptionsDictionary : Dictionary<string, string>
    {
        public new string this[string key]
        {
            set
            {
                if(ContainsKey(key))
                    base[key] = value;
                else
                    Add(key, value);
            }
        }

        public new void Add(string key, string value)
        {
            // On a duplicate key the assert reports the key, and base.Add then throws
            // ArgumentException.
            Trace.Assert(!ContainsKey(key), $"{key} OptionValue already exists");
            base.Add(key, value);
        }
    }
}
