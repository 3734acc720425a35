/*
 * Holds a section's version and box layout strings (width, column, header) as bindable properties,
 * copied from PaymentSiteParams or left null by the empty constructor.
 */
using BelviLix.Domain;

namespace BelviLix
{
    public class BindableParams : BaseViewModel
    {
        public BindableParams()
        {

        }
        /// <summary>
        /// Copies the four values once at construction; sectParams must not be null, and later
        /// changes to it are not reflected here.
        /// </summary>
        public BindableParams(PaymentSiteParams sectParams)
        {
            Version = sectParams.Version;
            BoxColumn = sectParams.BoxColumn;
            BoxHeader = sectParams.BoxHeader;
            BoxWidth = sectParams.BoxWidth;
        }

        private string _version;
        private string _boxWidth;
        private string _boxColumn;
        private string _boxHeader;

        public string Version
        {
            get => _version;
            set => SetProperty(ref _version, value);
        }

        public string BoxWidth
        {
            get => _boxWidth;
            set => SetProperty(ref _boxWidth, value);
        }

        public string BoxColumn
        {
            get => _boxColumn;
            set => SetProperty(ref _boxColumn, value);
        }

        public string BoxHeader
        {
            get => _boxHeader;
            set => SetProperty(ref _boxHeader, value);
        }
    }
}
