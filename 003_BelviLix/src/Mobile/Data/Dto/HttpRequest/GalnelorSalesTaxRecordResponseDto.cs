/*
 * Response whose Data holds sales tax settings: whether the tax is on, its percentage, and whether
 * it may be excluded or overridden.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorSalesTaxRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorSalesTaxRecordDataDto Data { get; set; }
    }

    public class GalnelorSalesTaxRecordDataDto
    {
        public bool Allow_exclude { get; set; }

        public bool Allow_override { get; set; }

        public bool Enable_sales_tax { get; set; }

        public double Sales_tax_percentage { get; set; }
    }
}
