/*
 * Supplies the header with the application title on the left and the company name of the current
 * principal.
 */
using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Domain.Resources;

namespace BelviLix;

public class DbaViewModel : BaseViewModel
{
    private readonly IPrincipalService _principalService;
    private string _companyName;

    #region Property
    public override string LeftText => AppResources.ApplicationTitle;

    public override string LeftCustomFontFamily => MauiFontAwesomeFonts.FONTAWESOME_SOLID;

    public override double LeftCustomFontSize => MauiFontAwesomeFonts.SMALL_SIZE;

    public string CompanyName => _companyName;
    #endregion

    #region Constructor

    public DbaViewModel(IPrincipalService principalService)
    {
        _principalService = principalService;
        // Loading is started without being awaited, so CompanyName is null until GetPrincipalAsync
        // finishes. OnPropertyChanged then makes bindings read it again. If there is no principal,
        // the name stays null.
        _ = LoadAsync();
    }

    #endregion

    private async Task LoadAsync()
    {
        var principal = await _principalService.GetPrincipalAsync();
        if(principal == null)
        {
            return ;
        }

        _companyName = principal.CompanyName;
        OnPropertyChanged(nameof(CompanyName));
    }

}
