/*
 * Exposes integer resource identifiers for platform views. These cover the date picker's month and
 * year fields and its dialog, a done button, a toolbar under two casings, a centered brand icon,
 * and the left and right navbar icons, texts and containers.
 */
namespace BelviLix.Mobile.Common
{
    public interface IResourceIdentifierProvider
    {
        int picker_month { get; }
        int picker_year { get; }
        int done_button { get; }
        int date_picker_dialog { get; }
        int Toolbar { get; }
        int toolbar { get; }
        int centered_brand_icon { get; }
        int navbar_container_righticontext2 { get; }
        int navbar_container_rightcontext { get; }
        int navbar_container_righticon3 { get; }
        int navbar_righttext { get; }
        int navbar_righticon { get; }
        int navbar_righticon2 { get; }
        int navbar_righticon3 { get; }
        int navbar_righticon_lefttext { get; }
        int navbar_container_lefticontext { get; }
        int navbar_lefttext { get; }
        int navbar_lefticon { get; }
    }
}
