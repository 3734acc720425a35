/*
 * Turns one constant text of name and postal-acronym pairs into State objects whenever it is
 * enumerated.
 */
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Lookup
{
    /// <summary>
    /// The US states and DC, by name and postal acronym.
    /// </summary>
    public class StateLookupProvider
    {
        public class State
        {
            public State(string name, string acronym)
            {
                Name = name;
                Acronym = acronym;
            }

            public string Name { get; }
            public string Acronym { get; }
        }

        /// <summary>
        /// Entries are "Name:XX" joined by commas, so a name may contain neither ',' nor ':'.
        /// </summary>
        private const string States = "Alabama:AL,Alaska:AK,Arizona:AZ,Arkansas:AR,California:CA,Colorado:CO,Connecticut:CT,Delaware:DE,District of Columbia:DC,Florida:FL,Georgia:GA,Hawaii:HI,Idaho:ID,Illinois:IL,Indiana:IN,Iowa:IA,Kansas:KS,Kentucky:KY,Louisiana:LA,Maine:ME,Maryland:MD,Massachusetts:MA,Michigan:MI,Minnesota:MN,Mississippi:MS,Missouri:MO,Montana:MT,Nebraska:NE,Nevada:NV,New Hampshire:NH,New Jersey:NJ,New Mexico:NM,New York:NY,North Carolina:NC,North Dakota:ND,Ohio:OH,Oklahoma:OK,Oregon:OR,Pennsylvania:PA,Rhode Island:RI,South Carolina:SC,South Dakota:SD,Tennessee:TN,Texas:TX,Utah:UT,Vermont:VT,Virginia:VA,Washington:WA,West Virginia:WV,Wisconsin:WI,Wyoming:WY";

        public IEnumerable<State> GetStates()
        {
            // The text is split anew on each enumeration, because this iterator builds nothing
            // ahead of time.
            foreach (var pair in States.Split(','))
            {
                var parts = pair.Split(':');
                // The part before the colon is the name and the part after it is the acronym, so
                // "New York:NY" gives Name "New York" and Acronym "NY".
                yield return new State(parts[0], parts[1]);
            }
        }
    }
}
