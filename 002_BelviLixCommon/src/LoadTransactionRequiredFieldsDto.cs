using BelviLix.Data;
using BelviLix.Mobile.Data.Dto.HttpRequest;
namespace BelviLix.Common
{
    /// <summary>
    /// Класс LoadTransactionRequiredFieldsDto.
    /// </summary>
    public class LoadTransactionRequiredFieldsDto : GalnelorRecordBaseResponseDto
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public LoadTransactionRequiredFieldsDtoData Data { get; set; }
    }
}
