namespace BelviLix
{
    /// <summary>
    /// The view model of OptionsViewWithCollectionView.
    /// </summary>
    public class OptionsViewWithCollectionViewViewModel : BaseViewModel
    {
    }
}
