/*
 * Frame-based button whose styling, text and command setters each replace BindingContext, so the
 * last one assigned is what the bindings see. It keeps the latest BackgroundColor in
 * cachedBackgroundColor, swaps the colour on click begin and puts the cached one back on click end
 * or cancel, both only while IsPlaceboButton is false. It subscribes to
 * PlaceboCommand.CanExecuteChanged when Command changes or AlwaysEnabled is set to false.
 */
using System.Runtime.CompilerServices;

namespace BelviLix;

public partial class PlaceboButton : CKFrame
{
    public bool AlwaysEnabled
    {
        set
        {
            if (value == true)
            {
                PlaceboCommand.CanExecuteChanged -= CanExecuteChangedHandler;
            }
            else if (value == false)
            {
                PlaceboCommand.CanExecuteChanged += CanExecuteChangedHandler;
            }
        }
    }

    public Color BorderColorDisabled { set => BindingContext = value; }
    public Color BackgroundColorDisabled { set => BindingContext = value; }
    public Color TextColorDisabled { set => BindingContext = value; }
    public Color TextColor { set => BindingContext = value; }
    public Command Command { set => BindingContext = value; }
    Color CachedBackgroundColor { set => cachedBackgroundColor = value; }
    public new string Text { set => BindingContext = value; }
    public new double FontSize { set => BindingContext = value; }

    Color? cachedBackgroundColor = null;

    void CanExecuteChangedHandler(object sender, EventArgs a)
    {
    }

    public PlaceboButton()
	{
		InitializeComponent();

        PropertyChanged += PlaceboButton_PropertyChanged;
        PropertyChanging += PlaceboButton_PropertyChanging;
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        if(propertyName == BackgroundColorProperty.PropertyName)
        {
            CachedBackgroundColor = BackgroundColor;
        }

        base.OnPropertyChanged(propertyName);
    }

    void ClickBegin_Handler(object sender, EventArgs a)
	{
		if(IsPlaceboButton == false)
		{
			// BindingContext must hold a Color at this point, or the cast throws
			// InvalidCastException.
			BackgroundColor = (Color)BindingContext;
		}
	}

	void ClickEndedCanceled_Handler(object sender, EventArgs a)
	{
		if(IsPlaceboButton == false)
		{
            BackgroundColor = cachedBackgroundColor;
		}
	}

	void PlaceboButton_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
        // A new Command value hooks CanExecuteChangedHandler onto PlaceboCommand, in addition to
        // any hook made through AlwaysEnabled.
        if (e.PropertyName == CommandProperty.PropertyName)
        {
            PlaceboCommand.CanExecuteChanged += CanExecuteChangedHandler;
        }
    }

    void PlaceboButton_PropertyChanging(object sender, PropertyChangingEventArgs e)
    {
    }
}
