/*
 * A success view that copies each new Message value straight into its label and exposes a bindable
 * CloseCommand. Once it is attached to a parent, it springs in with a scale and fade animation.
 */
using Xamarin.Forms;

namespace BelviLix;

public partial class PopupSuccessView : ContentView
{
    public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(PopupSuccessView), propertyChanged: (bindable, oldval, newval) => ((PopupSuccessView)bindable)._successText.Text = (string)newval);
    public string Message
    {
        set => SetValue(MessageProperty, value);
    }
    public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create(nameof(CloseCommand), typeof(Command), typeof(PopupSuccessView));
    public Command CloseCommand { get => (Command)GetValue(CloseCommandProperty); set => SetValue(CloseCommandProperty, value); }

    public PopupSuccessView()
    {
        // Xamarin.Forms has no Loaded event: the view animates in when it gets its parent.
        PropertyChanged += (s, e) =>
        {
            if (e.PropertyName != nameof(Parent) || Parent == null) return;
            Content.AnchorX = Content.AnchorY = 0.5;
            // Starting at scale 0 around the centre lets ScaleTo grow the content outward to full
            // size over 200 ms.
            Content.Scale = 0;
            Content.FadeTo(1, 200);
            Content.ScaleTo(1, 200, Easing.SpringOut);
        };

        InitializeComponent();
    }
}
