using System;

namespace BelviLix.Mobile.iOS.SDK
{
    /// <summary>The expiry picker model's date callback, as CKExpDatePickerHandler (MAUI, not built) declares it.</summary>
    public delegate void CKExpDatePickerDateChanged(DateTime dateTime);
}
