using BelviLix;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System;

namespace BelviLix;

public partial class UsersPage : BindableNavigablePage<UsersViewModel>
{
    private void UsersCollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
    {
        scroll.LockScrolling(e.FirstVisibleItemIndex, ref usersCollectionView);
    }

    private void ShowPopup(View clickedView, object item)
    {
        _ = gridParent.Height == gridWithContent.Height
            ? userOptionsPopup.Show(item)
            : userOptionsPopup.Show(clickedView, item);
    }

    private void userOptionsPopup_SizeChanged(object sender, EventArgs e)
    {
        userOptionsPopup.RelayoutIfPointer(pageWidth, pageHeight);
    }
}
