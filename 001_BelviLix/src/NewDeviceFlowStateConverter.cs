/*
 * Maps a NewDeviceFlowState to an int for XAML bindings. Successful lookup or connection gives 1,
 * and lookup, connecting and failure states give 0. ConvertBack returns its input unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BelviLix.Common;
using BelviLix.Common.Extension;
using BelviLix.Mobile.Data.NewDevice;

namespace BelviLix
{
    public class NewDeviceFlowStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is NewDeviceFlowState state)
            {
                switch (state)
                {
                    case NewDeviceFlowState.LookupDevice:
                    case NewDeviceFlowState.ConnectingToDevice:
                    case NewDeviceFlowState.LookupFailed:
                    case NewDeviceFlowState.ConnectingFailed_ERROR:
                    case NewDeviceFlowState.ConnectingFailed_Timeout:
                    case NewDeviceFlowState.ConnectingFailed_Other:
                    case NewDeviceFlowState.ConnectingFailed_Queue:
                        return 0;

                    case NewDeviceFlowState.LookupSuccessful:
                    case NewDeviceFlowState.ConnectingSuccess:
                        return 1;
                }
            }

            // Other enum values and inputs that are not a NewDeviceFlowState, including null, also
            // give 0.
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }
}
