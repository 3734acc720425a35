/*
 * Base for metric payloads: the tag is fixed at construction and each subclass reports its own
 * Type. The date-time and MID can only be written from outside, not read back through these
 * properties.
 */
namespace BelviLix.Common
{
    public abstract class MetricBaseAbstractModel
    {
        #region Fields

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _dateTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _tag;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _mid;

        #endregion

        #region Constructor

        /// <summary>
        /// The tag is readonly and cannot change after construction.
        /// </summary>
        public MetricBaseAbstractModel(string tag) =>
            _tag = tag;

        #endregion Constructor

        #region Properties

        public abstract string Type { get; }

        public string DateTime
        {
            set => _dateTime = value;
        }

        public string Tag => _tag;

        public string MID
        {
            set => _mid = value;
        }

        #endregion Properties

    }
}
