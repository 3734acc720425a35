namespace BelviLix
{
    /// <summary>
    /// A merchant (DBA) the user can switch to: its key, MID, name and whether it is the one in use.
    /// </summary>
    public class BindableCompany : BaseViewModel
    {
        private string _companyName;
        private bool _selected;

        public BindableCompany(string companyId, string mid)
        {
            CompanyId = companyId;
            MID = mid;
        }

        public string CompanyId { get; }

        public string MID { get; }

        public string CompanyName
        {
            get => _companyName;
            set
            {
                SetProperty(ref _companyName, value);
                RaisePropertyChanged(nameof(CompanyNameAndMID));
            }
        }

        public string CompanyNameAndMID => string.IsNullOrEmpty(MID) ? CompanyName : CompanyName + " - " + MID;

        public bool Selected { get => _selected; set => SetProperty(ref _selected, value); }

        public void Select() => Selected = true;

        public void ToggleSelection() => Selected = !Selected;
    }
}
