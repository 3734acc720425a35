/*
 * Hides the tooltip frame on scrolling and whenever the create command's executing state is
 * reported, and mirrors view-model visibility flags onto the payment-method and recurring-schedule
 * sections.
 */
namespace BelviLix;

public partial class NewCustomerContentView
{
  public NewCustomerContentView()
  {
    InitializeComponent();
  }

  public void InitViewModel( NewCustomerViewModel vm )
  {
    // The value is ignored, so either state hides the tooltip.
    vm.WhenAnyValue(x => x.CreateCustomerCommand.IsExecuting)
      .Subscribe( isExecuting => 
        {
          tooltipMessageFrame.IsVisible = false;
        } );

    vm.WhenAnyValue(x => x.IsPaymentMethodVisible)
      .Subscribe( visible => paymentMethodSection.IsVisible = visible );

    
    vm.WhenAnyValue(x => x.IsRecurringScheduleVisible)
      .Subscribe( visible => recurringScheduleSection.IsVisible = visible );
  }

  void Scroll_Scrolled(object? sender, ScrolledEventArgs e)
  {    
    tooltipMessageFrame.IsVisible = false;
  }
}
