using System;
using Xamarin.Forms;

namespace BelviLix
{
    public static class VisualElementExtensions
    {
        /// <summary>
        /// Runs the command when the view is tapped.
        /// </summary>
        public static void AddTapGesture(this View view, Command command) =>
            view.GestureRecognizers.Add(new TapGestureRecognizer { Command = command });

        /// <summary>
        /// Hands the element's bounds to the action once it has been laid out: at once when it
        /// already has a size, else on its first size change to one.
        /// </summary>
        public static void GetFrame(this VisualElement element, Action<Rectangle> action)
        {
            if (element.Width > 0 && element.Height > 0)
            {
                action(element.Bounds);
                return;
            }

            void OnSizeChanged(object sender, EventArgs e)
            {
                if (element.Width <= 0 || element.Height <= 0)
                    return;
                element.SizeChanged -= OnSizeChanged;
                action(element.Bounds);
            }
            element.SizeChanged += OnSizeChanged;
        }
    }
}
