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
