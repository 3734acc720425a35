/*
 * Reads a key validation reply's error code: one code means active, another inactive, and any
 * other code is neither. A null key throws NullReferenceException.
 */
using Xamarin.Forms;
using BelviLix.Mobile.Data.Dto;

using Newtonsoft.Json;


namespace BelviLix.Mobile.Data
{
    public static class ValidateKeyDtoExtension
    {
        public static bool IsInactive(this ValidateKeyDto key) => key.xErrorCode == "01659";

        public static bool IsActive(this ValidateKeyDto key) => key.xErrorCode == "00000";
    }
}
