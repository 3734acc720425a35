using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The options (edit, delete) of one user of the users list, shown beside the row tapped. Its
    /// binding context is the list's view model, which keeps which user is open.
    /// </summary>
    public class UserOptionsPopup : ContentView
    {
        public Task Show(object item)
        {
            (BindingContext as UsersViewModel)?.SetUserOptionsPopupOpenOnUsers(item as BindableUser);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Places the popup under the tapped view, then opens the options of its user.
        /// </summary>
        public Task Show(View clickedView, object item)
        {
            var y = clickedView.Height;
            for (Element element = clickedView; element is VisualElement visual && element != Parent; element = element.Parent)
                y += visual.Y;
            TranslationY = y;
            return Show(item);
        }

        /// <summary>
        /// Keeps the popup inside the page once its size is known.
        /// </summary>
        public void RelayoutIfPointer(double width, double height)
        {
            if (Height > 0 && TranslationY + Height > height)
                TranslationY = System.Math.Max(0, height - Height);
            if (Width > 0 && TranslationX + Width > width)
                TranslationX = System.Math.Max(0, width - Width);
        }
    }
}
