/*
 * Code-behind for the users list: tapping a user's options opens a popup for that item, and scroll
 * positions go to LockScrolling.
 */
using BelviLix;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix;

public partial class UsersPage : BindableNavigablePage<UsersViewModel>
{
    public UsersPage(UsersViewModel vm) : base(vm)
    {
        InitializeComponent();
    }

    private double pageWidth => Width;

    private double pageHeight => Height;

    private void UserOptions_Tapped(object sender, EventArgs e)
    {
        ShowPopup((View)sender, ((View)sender).BindingContext);
    }

    private void UsersCollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
    {
        scroll.LockScrolling(e.FirstVisibleItemIndex, ref usersCollectionView);
    }

    private void ShowPopup(View clickedView, object item)
    {
        // When the parent grid's height equals the content grid's, the popup is shown unanchored;
        // otherwise it is anchored to the tapped view.
        _ = gridParent.Height == gridWithContent.Height
            ? userOptionsPopup.Show(item)
            : userOptionsPopup.Show(clickedView, item);
    }

    private void userOptionsPopup_SizeChanged(object sender, EventArgs e)
    {
        // Resizing the popup relayouts it within the page bounds.
        userOptionsPopup.RelayoutIfPointer(pageWidth, pageHeight);
    }
}
