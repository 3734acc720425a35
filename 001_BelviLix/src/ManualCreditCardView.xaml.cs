/*
 * Code-behind for the manual credit-card view, plus an Image subclass for tinting icons. Once the
 * base subscription is made, the card-number field's Focused event becomes an observable that runs
 * the keyboard handler on each focus. That subscription is stored in _disposables, so it ends when
 * they are disposed.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core.Platform;
using Microsoft.Maui.Controls.Xaml;
using System.Reactive.Linq;
namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ManualCreditCardView : BindableContentView<AbstractManualViewModel>, INextPreviousElementRegistration
{
    public void FocusCardnumberDelegate()
    {
        this.cardnumberField.Focus();
    }
    private void CardNumberField_Focused(object sender, FocusEventArgs e)
    {
        // The field is made numeric and its keyboard hidden, then it is switched to text and the
        // keyboard is shown again.
        this.cardnumberField.Keyboard = Keyboard.Numeric;
        if (this.cardnumberField.IsSoftKeyboardShowing())
            this.cardnumberField.HideKeyboardAsync(default);
        this.cardnumberField.Keyboard = Keyboard.Text;
        if (!this.cardnumberField.IsSoftKeyboardShowing())
            this.cardnumberField.ShowKeyboardAsync(default);
    }
    public ManualCreditCardView()
	{
		InitializeComponent();
    }
    public override void SubscribeToViewModel()
    {
         base.SubscribeToViewModel();
        this._disposables.Add(Observable
            .FromEventPattern<FocusEventArgs>(h => this.cardnumberField.Focused += h, h => this.cardnumberField.Focused -= h)
            .Subscribe(x => this.CardNumberField_Focused(x.Sender, x.EventArgs)));
    }
}

public class SDKCKImage : Image
{
    /// <summary>
    /// This property is write-only. Each assignment adds another IconTintColorBehavior to
    /// Behaviors, and earlier ones stay attached.
    /// </summary>
    public Color TintColor { set => this.Behaviors.Add(new IconTintColorBehavior { TintColor = value }); }
}
