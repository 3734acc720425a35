namespace BelviLix
{
    /// <summary>
    /// The checked state: the check mark shows when the trigger is true.
    /// </summary>
    public partial class TextWithCheckbox
    {
        public bool IsChecked { get; private set; }

        public float CheckboxCornerRadius
        {
            set => checkboxContainer.CornerRadius = value;
        }

        private void ApplyTrueFalseTemplate(bool value)
        {
            IsChecked = value;
            checkImage.IsVisible = value;
        }
    }
}
