/*
 * Sales tax settings: a flag that turns sales tax on, a percentage rate, and flags that permit
 * excluding or overriding the tax.
 */
using BelviLix.Common;
using BelviLix.Mobile.Common.Data.Dto.GalneLor;

namespace BelviLix.Common;

public class GalnelorSalesTaxRecordDataDto
{
    public bool Allow_exclude { get; set; }
    
    public bool Allow_override { get; set; }

    public bool Enable_sales_tax { get; set; }

    public double Sales_tax_percentage { get; set; }
}
