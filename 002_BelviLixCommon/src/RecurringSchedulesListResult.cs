/*
 * Adds a schedule sequence and a NextToken string to the BaseResponse fields.
 */
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System.Collections.Generic;

namespace BelviLix.Common;

public class RecurringSchedulesListResult : BaseResponse
{
    public string NextToken { get; set; }
    
    public IEnumerable<RecurringScheduleDto> Schedules { get; set; }
}
