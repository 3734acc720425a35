/*
 * Sets the cardholder verification result on card reader event args from their unencrypted EMV
 * tags, choosing Signature or OnlinePin. Tags are read in the collection's order, and each
 * matching tag overwrites CVMResult, so the last matching tag decides. The args' Result is
 * returned as it stands.
 */
namespace BelviLix.Core.DependencyService
{
    using System;
    using System.Linq;

    public static class EmvHelper
    {
        public const string EMV_RESULT_OFFLINE_DECLINED = "BELVILIX_OFFLINE_DECLINED";

        public static string PerformTagCheck(EmvCardReaderEventArgs args)
        {
            foreach (var t in args.UnencryptedTags)
            {
                if (t.Key == "9F34")
                {
                    // Upper-casing makes the prefix test case-insensitive. A null value becomes
                    // empty and falls through to OnlinePin.
                    var tagValue = t.Value?.ToUpper() ?? string.Empty;
                    if (!string.IsNullOrWhiteSpace(tagValue) && tagValue.StartsWith("1E"))
                    {
                        args.CVMResult = CVMResult.Signature;
                    }
                    else
                    {
                        args.CVMResult = CVMResult.OnlinePin;
                    }
                }
                if (t.Key == "9F53" || t.Key == "9F6C")
                {
                    try
                    {
                        var style = System.Globalization.NumberStyles.HexNumber;
                        var info = System.Globalization.NumberFormatInfo.CurrentInfo;
                        // The value is parsed as hex. "C000" gives 0xC000, which has the masked
                        // bits set, so the result is Signature. "0300" gives 0 after masking, so
                        // the result is OnlinePin. Values that overflow int are tried again as
                        // long. Null or unparsable values give OnlinePin.
                        if (int.TryParse(t.Value, style, info, out var x))
                        {
                            args.CVMResult = (x & 0xC000) > 0 ? CVMResult.Signature : CVMResult.OnlinePin;
                        }
                        else if (long.TryParse(t.Value, style, info, out var y))
                        {
                            args.CVMResult = (y & 0xC000) > 0 ? CVMResult.Signature : CVMResult.OnlinePin;
                        }
                        else
                        {
                            args.CVMResult = CVMResult.OnlinePin;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                if (t.Key == "FFEE01")
                {
                    var tagValue = t.Value?.ToUpper() ?? string.Empty;
                    // This tag reverses the other two: a match means OnlinePin, and anything else,
                    // including an empty value, means Signature.
                    if (!string.IsNullOrWhiteSpace(tagValue) && tagValue.Contains("DF520100"))
                    {
                        args.CVMResult = CVMResult.OnlinePin;
                    }
                    else
                    {
                        args.CVMResult = CVMResult.Signature;
                    }
                }
            }

            return args.Result;
        }
    }
}
