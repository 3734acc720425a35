using Xamarin.Forms;

namespace BelviLix
{
    public partial class LabelWithUnderline
    {
        /// <summary>
        /// Sets one property (text, placeholder, placeholder colour) of the underlined label.
        /// </summary>
        public void UpdateDependencyPropertyOnly(BindableProperty property, object value) =>
            labelWithUndelineLabel.SetValue(property, value);
    }
}
