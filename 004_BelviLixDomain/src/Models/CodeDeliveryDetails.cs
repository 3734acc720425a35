/*
 * Holds where and how a code is delivered: an attribute name, a delivery medium and a destination,
 * each a string set through a property setter. Only DeliveryMedia and Destination can be read
 * back.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

using BelviLix.Common;

namespace BelviLix.Domain.Models
{
    public class CodeDeliveryDetails
    {
        string attributeName;
        string deliveryMedia;
        string destination;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CodeDeliveryDetails() { }

        public string AttributeName { [MethodImpl(MethodImplOptions.NoInlining)]set { attributeName = value; } }
        public string DeliveryMedia { get => deliveryMedia; [MethodImpl(MethodImplOptions.NoInlining)]set { deliveryMedia = value; } }
        public string Destination { get => destination; [MethodImpl(MethodImplOptions.NoInlining)]set { destination = value; } }
    }
}
