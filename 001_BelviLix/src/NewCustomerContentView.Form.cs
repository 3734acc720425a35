using System.Collections.Generic;
using System.Linq;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
	public partial class NewCustomerContentView
	{
		/// <summary>
		/// What the form's controls bind to.
		/// </summary>
		public object ControlBindingContext
		{
			get => Container.BindingContext;
			set => Container.BindingContext = value;
		}

		object ActionState => ControlBindingContext;

		ILogger Logger => DIContainer.Instance.Resolve<ILogger>();
	}
}

namespace BelviLix.Helpers
{
	public static class ControlHelpers
	{
		/// <summary>
		/// The button runs, with the given state, the commands held under the named controls.
		/// </summary>
		public static void InitControlCommand(IDictionary<string, System.Windows.Input.ICommand> commands, object state, Button button, params string[] controlNames)
		{
			button.Command = new Command(() =>
			{
				foreach (var command in controlNames.Where(commands.ContainsKey).Select(name => commands[name]))
					if (command.CanExecute(state))
						command.Execute(state);
			});
		}

		/// <summary>
		/// Adds a view with its horizontal and vertical options.
		/// </summary>
		public static void Add(this IList<View> children, View view, LayoutOptions horizontalOptions, LayoutOptions verticalOptions)
		{
			view.HorizontalOptions = horizontalOptions;
			view.VerticalOptions = verticalOptions;
			children.Add(view);
		}
	}
}
