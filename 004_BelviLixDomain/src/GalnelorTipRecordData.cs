/*
 * Holds a tip configuration: whether tips are on, whether the options are percentages, three
 * option values and whether a custom tip is allowed. FromDto copies the six fields from a common
 * data object, and ConvertDataToDictionary turns them into a flat string map keyed in snake_case,
 * so both directions pass through the same six values. A new instance starts with all flags false
 * and all options 0.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    [SuppressMessage( "ReSharper", "InconsistentNaming" )]
    [SuppressMessage( "ReSharper", "SA1306" )]
    public class GalnelorTipRecordData : IDataDictionaryConverter
    {
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _IsTipEnabled;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _IsPercentage;
        /// <summary>
        /// Option values are stored exactly as given. No range or sign check is applied to them
        /// anywhere in this class.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private double _Option2;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private double _Option3;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private double _Option4;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _IsCustomTipEnabled;

        public bool IsTipEnabled { get { return _IsTipEnabled; } [MethodImpl( MethodImplOptions.NoInlining )] set { _IsTipEnabled = value; } }

        public bool IsPercentage { get { return _IsPercentage; } [MethodImpl( MethodImplOptions.NoInlining )] set { _IsPercentage = value; } }

        public double Option2 { get { return _Option2; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Option2 = value; } }

        public double Option3 { get { return _Option3; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Option3 = value; } }

        public double Option4 { get { return _Option4; } [MethodImpl( MethodImplOptions.NoInlining )] set { _Option4 = value; } }

        public bool IsCustomTipEnabled { get { return _IsCustomTipEnabled; } [MethodImpl( MethodImplOptions.NoInlining )] set { _IsCustomTipEnabled = value; } }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public GalnelorTipRecordData()
        {
        }
    
        public System.Collections.Generic.Dictionary<string, string> ConvertDataToDictionary()
        {
            // Booleans become "true" or "false", and doubles are formatted with the invariant
            // culture. So 15.5 is written as "15.5" even where the current culture would write
            // "15,5". A fresh dictionary is built on every call.
            return new System.Collections.Generic.Dictionary<string, string>
            {
                { "is_tip_enabled", _IsTipEnabled.ToString().ToLowerInvariant() },
                { "is_percentage", _IsPercentage.ToString().ToLowerInvariant() },
                { "option2", _Option2.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                { "option3", _Option3.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                { "option4", _Option4.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                { "is_custom_tip_enabled", _IsCustomTipEnabled.ToString().ToLowerInvariant() },
            };
        }

        public static GalnelorTipRecordData FromDto(BelviLix.Common.GalnelorTipRecordDataDto dataDto)
        {
            var data = new GalnelorTipRecordData();
            // With a null data object the result keeps its defaults: tips off, percentage off, all
            // options 0 and custom tip off.
            if (dataDto != null)
            {
                data.IsTipEnabled = dataDto.Is_tip_enabled;
                data.IsPercentage = dataDto.Is_percentage;
                data.Option2 = dataDto.Option2;
                data.Option3 = dataDto.Option3;
                data.Option4 = dataDto.Option4;
                data.IsCustomTipEnabled = dataDto.Is_custom_tip_enabled;
            }
            return data;
        }
    }
}
