/*
 * Page that loads its components and ignores keyboard height and open-state changes.
 */
namespace BelviLix.Modules._Shared._test
{
	using Xamarin.Forms;

	public partial class testRecurring : BindablePage
	{
		public testRecurring()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Body left empty; both arguments go unused.
		/// </summary>
		protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
		{
		}
	}
}
