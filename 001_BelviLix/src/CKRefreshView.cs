/*
 * A RefreshView with a write-only IsGridView bindable property. Every change to the value raises
 * PropertyChanged for IsGridView, so bound listeners are notified.
 */
using Xamarin.Forms;

namespace BelviLix;

public class CKRefreshView : RefreshView
{
	public static readonly BindableProperty IsGridViewProperty = BindableProperty.Create(nameof(IsGridView), typeof(bool), typeof(CKRefreshView), false, propertyChanged: OnIsGridViewPropertyChanged);

	static void OnIsGridViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		=> (bindable as CKRefreshView)?.OnPropertyChanged(nameof(IsGridView));
	public bool IsGridView { set => SetValue(IsGridViewProperty, value); }
}
