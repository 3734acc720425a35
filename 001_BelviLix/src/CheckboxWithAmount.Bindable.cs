namespace BelviLix
{
    /// <summary>
    /// The styling and toggle settings go to the one checkbox, as in CheckboxWithText.
    /// </summary>
    public partial class CheckboxWithAmount
    {
        private TextWithCheckbox SwipeCheckbox => managerSelectExportConfirmationCheckbox;
    }
}
