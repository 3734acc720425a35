/*
 * Makes Json.NET skip NSObject.Self, which returns the object itself, on every derived exported
 * type.
 */
using Foundation;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace IxnoVo
{
    [Preserve(AllMembers = true)]
    public class NSObjectBase : NSObject
    {
        [JsonIgnore]
        public override NSObject Self
        {
            get { return base.Self; }
        }
    }
}
