
/*
 * Picks a data template per item: the check template for a BindableCompany whose Selected is true,
 * otherwise the uncheck template.
 */
namespace BelviLix;

public class DBAItemTemplateSelector : DataTemplateSelector
{
    DataTemplate _checkDBAItemTemplate;
    DataTemplate _uncheckDBAItemTemplate;

    public DataTemplate CheckDBAItemTemplate
    {
        set => _checkDBAItemTemplate = value;
    }

    public DataTemplate UncheckDBAItemTemplate
    {
        set => _uncheckDBAItemTemplate = value;
    }

    protected override DataTemplate OnSelectTemplate(
        object itemSelected,
        BindableObject container)
    {
        // Null items, other types and unselected companies all get the uncheck template; a
        // template never assigned is returned as null.
        return (itemSelected as BindableCompany)?.Selected == true ? _checkDBAItemTemplate : _uncheckDBAItemTemplate;
    }
}
