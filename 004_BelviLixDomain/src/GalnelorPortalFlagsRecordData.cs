/*
 * Carries eight on/off portal settings. Each flag is written through a set-only property whose
 * setter stores the value straight into a private field. With no getters, the values can be
 * assigned from outside but read only by code inside the class. The parameterless constructor
 * leaves every flag false until a caller sets it.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    [SuppressMessage( "ReSharper", "InconsistentNaming" )]
    [SuppressMessage( "ReSharper", "SA1306" )]
    public class GalnelorPortalFlagsRecordData : IDataDictionaryConverter
    {
        /// <summary>
        /// The backing fields are hidden from debugger variable windows. With no public getters,
        /// the stored values are visible only to code inside this class.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _SendCopy;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _SendReceipt;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _AllowDuplicate;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _DisplaySplitPayColumns;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _AllowAdjustAmount;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _EnableSMSRequests;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _AllowSMSReceipt;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _SendSMSReceipt;

        /// <summary>
        /// Setters are kept out of inlining, so each assignment stays a separate call. Beyond
        /// storing the value, nothing else happens: no validation and no dependent field is
        /// touched.
        /// </summary>
        public bool SendCopy { [MethodImpl( MethodImplOptions.NoInlining )] set { _SendCopy = value; } }

        public bool SendReceipt { [MethodImpl( MethodImplOptions.NoInlining )] set { _SendReceipt = value; } }

        public bool AllowDuplicate { [MethodImpl( MethodImplOptions.NoInlining )] set { _AllowDuplicate = value; } }

        public bool DisplaySplitPayColumns { [MethodImpl( MethodImplOptions.NoInlining )] set { _DisplaySplitPayColumns = value; } }

        public bool AllowAdjustAmount { [MethodImpl( MethodImplOptions.NoInlining )] set { _AllowAdjustAmount = value; } }

        public bool EnableSMSRequests { [MethodImpl( MethodImplOptions.NoInlining )] set { _EnableSMSRequests = value; } }

        public bool AllowSMSReceipt { [MethodImpl( MethodImplOptions.NoInlining )] set { _AllowSMSReceipt = value; } }

        public bool SendSMSReceipt { [MethodImpl( MethodImplOptions.NoInlining )] set { _SendSMSReceipt = value; } }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public GalnelorPortalFlagsRecordData()
        {
        }
    }
}
