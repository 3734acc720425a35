namespace BelviLix
{
    public partial class TipSettingsViewModel
    {
        /// <summary>
        /// The screen has appeared at least once.
        /// </summary>
        private bool Appearing { get; set; }

        private ErrorService ErrorService { get; } = new ErrorService();

        /// <summary>
        /// Whether the tip components are shown on a new transaction: tipping on.
        /// </summary>
        public bool IsActive
        {
            get => IsTipEnabled;
            set => IsTipEnabled = value;
        }
    }
}
