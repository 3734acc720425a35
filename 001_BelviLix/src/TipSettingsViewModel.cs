/*
 * Backs the tip settings screen: on first appearance it loads the saved tip record and copies it
 * into bindable fields, and on save it checks the three option texts, builds a new record and
 * passes it to the settings service. Loading and Saving drive busy indicators, and a flag stops
 * later appearances from reloading over the user's edits. Each option's error text decides its
 * validity, so ShowHideOptionsError must run before a save reads the option values. When filling
 * from a record, IsPercentage is set before the options, because changing it clears them.
 */
using BelviLix.Domain;
using BelviLix.Domain.Services;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using TTask = System.Threading.Tasks.Task;

namespace BelviLix
{
    public partial class TipSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Assigned to an option's error field when its text is invalid; an empty error field marks
        /// that option as valid.
        /// </summary>
        private const string TipErrorText = "Please enter a valid tip";
        
        private readonly ISettingService settingService;
        private readonly ISettingLoaderService settingLoaderService;
        private readonly IPrincipalService principalService;
        
        /// <summary>
        /// Holds the last non-null record passed to FillFieldsFromTipRecordData.
        /// </summary>
        private GalnelorTipRecordData galnelorTipRecordData;
        private bool _isTipEnabled;
        private bool _isPercentage;
        private string _option2;
        private string _option2ErrorText;
        private string _option3;
        private string _option3ErrorText;
        private string _option4;
        private string _option4ErrorText;
        private bool _isCustomTipEnabled;
        private bool _saving;
        private bool _loading;
        /// <summary>
        /// Stays true until a load gets through FillFieldsFromTipRecordData without throwing, so a
        /// failed LoadTip is retried on the next appearance while a good load is not repeated.
        /// </summary>
        private bool shouldLoadTipSettings = true;
        private bool _isKeyboardVisible;
        /// <summary>
        /// Created once in the constructor so bindings always get the same command, which runs
        /// HandleSave.
        /// </summary>
        private readonly Command _saveCommand;
        private bool _isCanadian;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TipSettingsViewModel(ISettingService settingService, ISettingLoaderService settingLoaderService, IPrincipalService principalService)
        {
            this.settingService = settingService;
            this.settingLoaderService = settingLoaderService;
            this.principalService = principalService;

            this._saveCommand = new Command(this.HandleSave);
        }

        public override string LeftText => "CANCEL";

        /// <summary>
        /// Both the cancel text and the cancel icon pop the page without calling the settings
        /// service, so unsaved edits are dropped.
        /// </summary>
        public override System.EventHandler LeftTextClick => (sender, e) => { this.Navigation.PopAsync(); };

        public override string LeftIcon { get; } = null;

        public override System.EventHandler LeftIconClick => (sender, e) => { this.Navigation.PopAsync(); };

        public bool IsTipEnabled
        {
            get => this._isTipEnabled;
            set
            {
                // Like the other setters here, it raises PropertyChanged even when the value is
                // unchanged.
                if (this._isTipEnabled != value)
                    this._isTipEnabled = value;
                
                this.OnPropertyChanged();
            }
        }

        public bool IsPercentage
        {
            get => this._isPercentage;
            set
            {
                // Only a real change between percentage and amount clears the three options, so a
                // number typed for one unit is not kept under the other.
                if (this._isPercentage != value)
                {
                    this._isPercentage = value;
                    this.Option2 = string.Empty;
                    this.Option3 = string.Empty;
                    this.Option4 = string.Empty;
                }
                
                this.OnPropertyChanged();
                // These four properties are computed from IsPercentage and are not stored, so
                // their change has to be announced here.
                this.OnPropertyChanged(nameof(this.DollarWhitespace));
                this.OnPropertyChanged(nameof(this.DollarZeroPlaceholder));
                this.OnPropertyChanged(nameof(this.CanadianDollarWhitespace));
                this.OnPropertyChanged(nameof(this.CanadianDollarZeroPlaceholder));
            }
        }

        /// <summary>
        /// Empty in percentage mode; otherwise a fixed run of spaces, and the Canadian variant
        /// below is two spaces longer.
        /// </summary>
        public string DollarWhitespace =>
            this.IsPercentage ? string.Empty : "          ";

        public string CanadianDollarWhitespace =>
            this.IsPercentage ? string.Empty : "            ";

        public string DollarZeroPlaceholder =>
            this.IsPercentage ? "Tip Amount (%)" : "0.00";
        
        /// <summary>
        /// Same as DollarZeroPlaceholder, except the amount placeholder shows one decimal place
        /// instead of two.
        /// </summary>
        public string CanadianDollarZeroPlaceholder =>
            this.IsPercentage ? "Tip Amount (%)" : "0.0";

        public string Option2
        {
            get => this._option2;
            set
            {
                if (this._option2 != value)
                    this._option2 = value;
                
                this.OnPropertyChanged();
            }
        }

        public string Option2ErrorText
        {
            get => this._option2ErrorText;
            set
            {
                if (this._option2ErrorText != value)
                    this._option2ErrorText = value;
                
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null counts as valid too, so before ShowHideOptionsError first runs, every option
        /// reports valid.
        /// </summary>
        public bool IsOption2Valid => string.IsNullOrEmpty(this._option2ErrorText);

        public string Option3
        {
            get => this._option3;
            set
            {
                if (this._option3 != value)
                    this._option3 = value;
                
                this.OnPropertyChanged();
            }
        }

        public string Option3ErrorText
        {
            get => this._option3ErrorText;
            set
            {
                if (this._option3ErrorText != value)
                    this._option3ErrorText = value;
                
                this.OnPropertyChanged();
            }
        }
       
        public bool IsOption3Valid => string.IsNullOrEmpty(this._option3ErrorText);

        public string Option4
        {
            get => this._option4;
            set
            {
                if (this._option4 != value)
                    this._option4 = value;
                
                this.OnPropertyChanged();
            }
        }

        public string Option4ErrorText
        {
            get => this._option4ErrorText;
            set
            {
                if (this._option4ErrorText != value)
                    this._option4ErrorText = value;
                
                this.OnPropertyChanged();
            }
        }
       
        public bool IsOption4Valid => string.IsNullOrEmpty(this._option4ErrorText);

        public bool IsCustomTipEnabled
        {
            get => this._isCustomTipEnabled;
            set
            {
                if (this._isCustomTipEnabled != value) 
                    this._isCustomTipEnabled = value;
                
                this.OnPropertyChanged();
            }
        }

        public bool Saving
        {
            get => this._saving;
            set
            {
                if (this._saving != value)
                    this._saving = value;
                
                this.OnPropertyChanged();
            }
        }

        public bool Loading
        {
            get => this._loading;
            set
            {
                if (this._loading != value)
                    this._loading = value;

                this.OnPropertyChanged();
            }
        }

        public bool IsKeyboardOpen
        {
            get => this._isKeyboardVisible;
            set
            {
                if(this._isKeyboardVisible != value)
                    this._isKeyboardVisible = value;
                
                this.OnPropertyChanged();
                this.OnPropertyChanged(nameof(this.IsSaveButtonContainerVisble));
            }
        }

        /// <summary>
        /// Visible while loading or while the keyboard is closed; only the IsKeyboardOpen setter
        /// raises its change notification.
        /// </summary>
        public bool IsSaveButtonContainerVisble => this.Loading || this.IsKeyboardOpen == false;

        public Command SaveCommand => this._saveCommand;

        public bool IsCanadian
        {
            get => this._isCanadian;
            set
            {
                if (this._isCanadian != value)
                    this._isCanadian = value;
                
                this.OnPropertyChanged();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAppearing()
        {
            this.Appearing = true;

            base.OnAppearing();

            // After a load succeeds, this is skipped on later appearances, so values the user
            // edited after returning to the page are not overwritten.
            if (this.shouldLoadTipSettings)
            {
                this.Loading = true;
                // Loading is set before the work is dispatched; the finally block clears it even
                // if LoadTip or the fill throws, but shouldLoadTipSettings stays true in that
                // case.
                Device.InvokeOnMainThreadAsync(async () =>
                {
                    try
                    {
                        var result = await this.settingLoaderService.LoadTip();
                        this.FillFieldsFromTipRecordData(result.Data);
                        // Cleared even when result.Data is null and nothing was filled.
                        this.shouldLoadTipSettings = false;
                    }
                    finally
                    {
                        this.Loading = false;
                    }
                });
            }

            // Runs on every appearance, whether or not the tip settings load, and is not awaited,
            // so it can finish before or after the tip load.
            this.OnAppearingFetchIsCanadianAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnAppearingFetchIsCanadianAsync()
        {
            var principal = await this.principalService.GetPrincipalAsync();
            // Updates IsCanadian, which switches between the Canadian and default padding and
            // placeholder properties.
            this.IsCanadian = principal.IsCanadian();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void HandleSave()
        {
            // Called with no argument, so all three options are checked and their error texts
            // refreshed before validity is read.
            this.ShowHideOptionsError();
            
            if (!this.IsOption2Valid || !this.IsOption3Valid || !this.IsOption4Valid)
                return;
            
            this.Saving = true;
            // double.Parse runs only after the validation above, which used double.TryParse on
            // these same strings, accepted all three and found each greater than zero.
            var recordData = new GalnelorTipRecordData
            {
                IsTipEnabled = this.IsTipEnabled,
                IsPercentage = this.IsPercentage,
                Option2 = double.Parse(this.Option2),
                Option3 = double.Parse(this.Option3),
                Option4 = double.Parse(this.Option4),
                IsCustomTipEnabled = this.IsCustomTipEnabled
            };

            var result = await this.settingService.SaveTipSettingAsync(recordData);

            // Keeps the saving indicator up for another half second after the service returns,
            // before it is cleared.
            await TTask.Delay(500);
            this.Saving = false;
            
            // The error alert appears only after Saving is cleared.
            if (result.IsError)
                await this.ErrorService.ShowErrorAlertAsync(result.Error);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowHideOptionsError(int? optionNumber = null)
        {
            switch (optionNumber)
            {
                case 2:
                    this.Option2ErrorText = double.TryParse(
                        this.Option2,
                        out var option2Value) == false || option2Value <= default(double)
                            ? TipErrorText
                            : string.Empty;
                    break;
                case 3:
                    this.Option3ErrorText = double.TryParse(
                        this.Option3,
                        out var option3Value) == false || option3Value <= default(double)
                            ? TipErrorText
                            : string.Empty;
                    break;
                case 4:
                    this.Option4ErrorText = double.TryParse(
                        this.Option4,
                        out var option4Value) == false || option4Value <= default(double)
                            ? TipErrorText
                            : string.Empty;
                    break;
                default:
                    this.Option2ErrorText = double.TryParse(
                        this.Option2,
                        out var _option2Value) == false || _option2Value <= default(double)
                        ? TipErrorText
                        : string.Empty;
                    this.Option3ErrorText = double.TryParse(
                        this.Option3,
                        out var _option3Value) == false || _option3Value <= default(double)
                        ? TipErrorText
                        : string.Empty;
                    this.Option4ErrorText = double.TryParse(
                        this.Option4,
                        out var _option4Value) == false || _option4Value <= default(double)
                        ? TipErrorText
                        : string.Empty;
                    break;
            }
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillFieldsFromTipRecordData(GalnelorTipRecordData galnelorTipRecordData)
        {
            // A null record leaves every field as it was, but the caller still clears
            // shouldLoadTipSettings afterwards.
            if (galnelorTipRecordData == null)
                return;

            this.galnelorTipRecordData = galnelorTipRecordData;
            
            this.IsTipEnabled = galnelorTipRecordData.IsTipEnabled;
            // This must come before the options: if it changes the mode, its setter clears Option2
            // to Option4, and doing it afterwards would erase the values just loaded.
            this.IsPercentage = galnelorTipRecordData.IsPercentage;
            // Uses the current culture, which matches the culture double.TryParse and double.Parse
            // use when the value is read back on save.
            this.Option2 = galnelorTipRecordData.Option2.ToString();
            this.Option3 = galnelorTipRecordData.Option3.ToString();
            this.Option4 = galnelorTipRecordData.Option4.ToString();
            this.IsCustomTipEnabled = galnelorTipRecordData.IsCustomTipEnabled;
        }
    }
}
