using System;
using BelviLix.Domain.Models;

namespace BelviLix;

/// <summary>
/// Immutable once built. Nothing checks that begin precedes end or that custom dates come only with
/// HistoryDate.CustomDate.
/// </summary>
public class DateFilter
{
    #region PRIVATE FIELDS
    private readonly HistoryDate _dateType;
    private readonly DateTime? _beginCustomDate;
    private readonly DateTime? _endCustomDate;
    #endregion

    #region PUBLIC FIELDS
    /// <summary>
    /// Date Type
    /// </summary>
    public HistoryDate DateType => _dateType;

    /// <summary>
    /// If the begin date is custom
    /// Begin Date
    /// </summary>
    public DateTime? BeginCustomDate => _beginCustomDate;

    /// <summary>
    /// If the end date is custom
    /// End Date
    /// </summary>
    public DateTime? EndCustomDate => _endCustomDate;
    #endregion

    /// <summary>
    /// Both custom dates stay null unless passed.
    /// </summary>
    public DateFilter(HistoryDate historyDate, DateTime? beginCustomDate = null, DateTime? endCustomDate = null)
    {
        _dateType = historyDate;
        _beginCustomDate = beginCustomDate;
        _endCustomDate = endCustomDate;
    }
}
