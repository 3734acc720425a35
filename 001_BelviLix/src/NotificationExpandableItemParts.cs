using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The header of a notification: its title; a tap raises Tapped, and opening it runs the
    /// expanding action once more.
    /// </summary>
    public class NotificationHeaderView : CKGrid
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(NotificationHeaderView), false,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var header = (NotificationHeaderView)bindable;
                if ((bool)newValue && header.OnExpandingActionCommand?.CanExecute(null) == true)
                    header.OnExpandingActionCommand.Execute(null);
            });

        private readonly CKLabel titleLabel = new CKLabel { FontSize = 16, TextColor = Colors.TextGray1, FontFamily = Fonts.SFProDisplaySemibold };

        public NotificationHeaderView()
        {
            Children.Add(titleLabel);
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => Tapped?.Invoke(this, e);
            GestureRecognizers.Add(tap);
        }

        public event EventHandler Tapped;

        public string Title { get => titleLabel.Text; set => titleLabel.Text = value; }

        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }

        public Command OnExpandingActionCommand { get; set; }
    }

    /// <summary>
    /// Shows the content its template makes.
    /// </summary>
    public class TemplatedContentView : ContentView
    {
        public DataTemplate ContentTemplate { set => Content = value?.CreateContent() as View; }
    }

    /// <summary>
    /// The check box of a notification; a tap runs its command.
    /// </summary>
    public class NotificationCheckView : CKImage
    {
        public NotificationCheckView()
        {
            WidthRequest = HeightRequest = 20;
            Source = Images.Checkmark24;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => Command?.Execute(null);
            GestureRecognizers.Add(tap);
        }

        public bool IsChecked { set => Opacity = value ? 1 : 0.3; }

        public Command Command { get; set; }
    }
}
