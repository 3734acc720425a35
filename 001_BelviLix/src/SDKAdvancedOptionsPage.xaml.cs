namespace BelviLix;

public partial class SDKAdvancedOptionsPage : BindableNavigablePage<AdvancedOptionsViewModel>
{}
