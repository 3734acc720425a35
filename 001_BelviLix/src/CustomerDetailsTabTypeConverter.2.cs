/*
 * Converter class exposing a write-only CurrentState tab setting to bindings.
 */
using Microsoft.Maui.Controls;

namespace BelviLix;

public partial class CustomerDetailsTabTypeConverter : BindableObject, IValueConverter
{
	public CustomerDetailsTabType CurrentState
	{
		set
		{

		}
	}
}
