/*
 * Turns an address-verification result string from the API into an AVSCode value, and turns an
 * AVSCode into fixed English text. From matches without regard to case by upper-casing first, and
 * falls back to Unknown. GetMessageFromCode falls back to an empty string, so an unrecognized API
 * value becomes Unknown and then "". Three-letter and one-letter codes are separate enum members,
 * even where their messages read alike.
 */
using System;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Mappings
{
    public static class AVSCodeConverter
    {
        public static AVSCode From(string apiValue)
        {
            // Null becomes "" so the switch can still run; for example, "nyz" upper-cases to "NYZ"
            // and gives NYZ, while null reaches the default and gives Unknown.
            string avsValue = apiValue?.ToUpperInvariant() ?? "";

            switch (avsValue)
            {
                // String cases match whole values only, so "Y" never matches "YYY" and the order
                // of the cases has no effect.
                case "YYY": return AVSCode.YYY;
                case "NYZ": return AVSCode.NYZ;
                case "YNA": return AVSCode.YNA;
                case "NNN": return AVSCode.NNN;
                case "XXU": return AVSCode.XXU;
                case "YYX": return AVSCode.YYX;
                case "NYW": return AVSCode.NYW;
                case "XXR": return AVSCode.XXR;
                case "XXS": return AVSCode.XXS;
                case "XXW": return AVSCode.XXW;
                case "XXE": return AVSCode.XXE;
                case "XXG": return AVSCode.XXG;
                case "YYG": return AVSCode.YYG;
                case "GGG": return AVSCode.GGG;
                case "YGG": return AVSCode.YGG;
                case "Y": return AVSCode.Y;
                case "Z": return AVSCode.Z;
                case "A": return AVSCode.A;
                case "N": return AVSCode.N;
                case "X": return AVSCode.X;
                case "W": return AVSCode.W;
                case "R": return AVSCode.R;
                case "S": return AVSCode.S;
                // Input is not trimmed, so " Y" or "Y " also lands here and yields Unknown, as do
                // "" and any code without a case above.
                default: return AVSCode.Unknown;
            }
        }

        /// <summary>
        /// Unknown and any value without a case reach the default below and give an empty message
        /// rather than an exception.
        /// </summary>
        public static string GetMessageFromCode(AVSCode code)
        {
            string message = "";
            switch (code)
            {
                case AVSCode.YYY: message = "Address: Match & 5 Digit Zip: Match"; break;
                case AVSCode.NYZ: message = "Address: No Match & 5 Digit Zip: Match"; break;
                case AVSCode.YNA: message = "Address: Match & 5 Digit Zip: No Match"; break;
                case AVSCode.NNN: message = "Address: No Match & 5 Digit Zip: No Match"; break;
                case AVSCode.XXU: message = "Address Information not verified for domestic transaction"; break;
                case AVSCode.YYX: message = "Address: Match & 9 Digit Zip: Match"; break;
                case AVSCode.NYW: message = "Address: No Match & 9 Digit Zip: Match"; break;
                case AVSCode.XXR: message = "Retry / System Unavailable"; break;
                case AVSCode.XXS: message = "Service Not Supported"; break;
                case AVSCode.XXW: message = "Card Number Not On File"; break;
                case AVSCode.XXE: message = "Address Verification Not Allowed For Card Type"; break;
                case AVSCode.XXG: message = "Global Non-AVS participant"; break;
                case AVSCode.YYG: message = "International Address: Match & Zip: Not Compatible"; break;
                case AVSCode.GGG: message = "International Address: Match & Zip: Match"; break;
                case AVSCode.YGG: message = "International Address: Not Compatible & Zip: Match"; break;
                // Single-letter codes reuse the wording of three-letter ones; for example, Y and
                // YYY both give "Address: Match & 5 Digit Zip: Match", so the text alone can't
                // tell them apart.
                case AVSCode.Y: message = "Address: Match & 5 Digit Zip: Match"; break;
                case AVSCode.Z: message = "No Match & 5 Digit Zip: Match"; break;
                case AVSCode.A: message = "Address: Match & 5 Digit Zip: No Match"; break;
                case AVSCode.N: message = "Address: No Match & 5 Digit Zip: No Match"; break;
                case AVSCode.X: message = "Address: Match & 9 Digit Zip: Match"; break;
                case AVSCode.W: message = "Address: No Match & 9 Digit Zip: Match"; break;
                case AVSCode.R: message = "Retry / System Unavailable"; break;
                case AVSCode.S: message = "Service Not Supported"; break;
                default: message = ""; break;
            }

            return message;
        }
    }
}
