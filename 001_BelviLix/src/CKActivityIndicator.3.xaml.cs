/*
 * Code-behind that only loads the activity indicator's XAML markup when constructed.
 */
namespace BelviLix;

public partial class CKActivityIndicator : ActivityIndicator
{
    public CKActivityIndicator()
    {
        InitializeComponent();
    }
}
