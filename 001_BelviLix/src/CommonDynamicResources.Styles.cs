/*
 * Behavior for an Entry that colours the text by whether it parses as an IP address. Attaching
 * turns off spell check and subscribes to TextChanged. Detaching unsubscribes. On each change the
 * text turns black when IsIPAddress accepts it with the Ipv4_Or_Ipv6_mapedTo_Ipv4 option and
 * orange otherwise.
 */
using BelviLix.Mobile.Common;
using Plugin.Fingerprint;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// Behavior to validate an ip address.
    /// </summary>
    public class IPAddressBehavior : Behavior
    {
        /// <summary>
        /// Defaults to true when no value has been set.
        /// </summary>
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(IPAddressBehavior), true);

        public bool IsEnabled
        {
          set => SetValue(IsEnabledProperty, value);
        }

        public static void Setup(Entry entry)
        {
            // Stores the value on the entry itself rather than on a behavior instance.
            entry.SetValue(IsEnabledProperty, true);
        }

        protected override void OnAttachedTo(BindableObject bindable)
        {
            var entry = bindable as Entry;
            // Spell check is switched off for the entry as soon as the behavior attaches.
            entry.IsSpellCheckEnabled = false;
            entry.TextChanged += InputField_TextChanged;

            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(BindableObject bindable)
        {
            var entry = bindable as Entry;
            // Removes the same handler that OnAttachedTo added.
            entry.TextChanged -= InputField_TextChanged;

            base.OnDetachingFrom(entry);
        }

        private void InputField_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every keystroke; for example, partial input such as "192.168." stays orange
            // until the address is complete.
            if (e.NewTextValue.IsIPAddress(PossibleIPValidation.Ipv4_Or_Ipv6_mapedTo_Ipv4))
            {
                (sender as Entry).TextColor = Color.Black;
            }
            else
            {
                (sender as Entry).TextColor = Color.Orange;
            }
        }
    }
}
