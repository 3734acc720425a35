/*
 * Delegate type for handlers given the changed date as a DateTime.
 */
using System;

namespace BelviLix.Mobile.iOS.SDK
{
    public delegate void GregorianAndHebrewDateChanged(DateTime dateTime);
}
