using System;
using Xamarin.Forms;

namespace BelviLix
{
	/// <summary>
	/// Lets form fields be focused in code.
	/// </summary>
	public interface IFocusableTarget
	{
		void InvokeFocus();

		event EventHandler<FocusEventArgs> OnFocus;

		/// <summary>
		/// The field got the focus (a view's own Focused).
		/// </summary>
		event EventHandler<FocusEventArgs> Focused;
	}
}
