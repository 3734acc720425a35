/*
 * Holds one recurring-report default flag and converts it in both directions. FromDto reads the
 * flag from a data object, and ConvertDataToDictionary writes it back out as a one-entry string
 * map under a snake_case key.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    [SuppressMessage( "ReSharper", "InconsistentNaming" )]
    [SuppressMessage( "ReSharper", "SA1306" )]
    public class GalnelorRecurringReportDefaultValuesRecordData : IDataDictionaryConverter
    {
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _ActiveDefault;

        public bool ActiveDefault { get { return _ActiveDefault; } [MethodImpl( MethodImplOptions.NoInlining )] set { _ActiveDefault = value; } }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public GalnelorRecurringReportDefaultValuesRecordData()
        {
        }
    
        public System.Collections.Generic.Dictionary<string, string> ConvertDataToDictionary()
        {
            // bool.ToString gives "True" or "False", and lowering it yields "true" or "false". A
            // set flag therefore becomes active_default = "true".
            return new System.Collections.Generic.Dictionary<string, string>
            {
                { "active_default", _ActiveDefault.ToString().ToLowerInvariant() },
            };
        }

        public static GalnelorRecurringReportDefaultValuesRecordData FromDto(BelviLix.Mobile.Data.Dto.HttpRequest.GalnelorRecurringReportDefaultValuesRecordDataDto dataDto)
        {
            var data = new GalnelorRecurringReportDefaultValuesRecordData();
            // A null data object is not an error: the new instance keeps ActiveDefault false.
            if (dataDto != null)
            {
                data.ActiveDefault = dataDto.Active_default;
            }
            return data;
        }
    }
}
