using System;
using Xamarin.Forms;

namespace BelviLix
{
	public class BindableTogglableOption : BaseViewModel, IsToggledDelegateProvider
	{
		public IsToggledDelegate Delegate { get; }
		public string Label { get => label; set => SetProperty(ref label, value); }
		private string label;
		private AdditionalFieldsSettingsType Type { get; }
		private SaveOptionValue UpdateValueDelegate { get; }

		/// <summary>
		/// An option a page declares: it stores nothing when toggled.
		/// </summary>
		public BindableTogglableOption() : this(AdditionalFieldsSettingsType.Unknown, (type, value) => System.Threading.Tasks.Task.FromResult(true))
		{
		}

		public BindableTogglableOption(AdditionalFieldsSettingsType type, SaveOptionValue @delegate)
		{
			Type = type;
			UpdateValueDelegate = @delegate;
			Init();
		}

		private bool _toggled;
		/// <summary>
		/// Setting Toggled raises no change notification, unlike Label.
		/// </summary>
		public bool Toggled { get => _toggled; set => _toggled = value; }

		/// <summary>
		/// The option's state and title as the settings pages name them.
		/// </summary>
		public bool IsActive { get => Toggled; set { Toggled = value; OnPropertyChanged(); } }

		public string LocalizedTitle => Label;

		/// <summary>
		/// The option's button was tapped; the page decides what to do.
		/// </summary>
		public event EventHandler OptionsButtonClicked;

		public Command OptionsButtonCommand => new Command(() => OptionsButtonClicked?.Invoke(this, EventArgs.Empty));

		private Command _toggleCommand;
		public Command ToggleCommand { get => _toggleCommand; }

		private void Init()
		{
			_toggleCommand = new Xamarin.Forms.Command(async () => 
			{ 
				// The stored value is flipped only after the save delegate completes, so if saving
				// throws, Toggled keeps its old state.
				bool newState = !_toggled; 
				await UpdateValueDelegate(Type, newState).ContinueOnAnyThread();
				_toggled = newState;
			});
		}
	}
}
