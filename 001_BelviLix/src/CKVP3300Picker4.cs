/*
 * Picker view for scanned Bluetooth devices whose items, selection and text-color properties are
 * write-only with empty setters, so values assigned to them are not kept.
 */
using System.Collections.ObjectModel;
using BelviLix.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public class CKVP3300Picker4 : View
    {
        static CKVP3300Picker4()
        {
        }
        
        public CKVP3300Picker4()
        {
        }
        
        public ObservableCollection<IBluetoothScannedDevice> ItemsSource { set { } }
        public IBluetoothScannedDevice SelectedItem { set { } }
        public Color SelectedItemTextColor { set { } }
        public Color UnselectedItemTextColor { set { } }
    }
}
