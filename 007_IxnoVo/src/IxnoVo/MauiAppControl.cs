/*
 * Xamarin.Forms Application subclass that adds no members to its base.
 */
using Xamarin.Forms;

namespace IxnoVo;

public class MauiAppControl : Application
{
}
