/*
 * On each binding-context change, applies the context's Permissions through UpdatePermissions and
 * calls CanAdd with true while either the save or the edit command is executing.
 */
namespace BelviLix;

public partial class PaymentMethodsContentView
{
  public PaymentMethodsContentView()
  {
    InitializeComponent();

    this.BindingContextChanged += (_, _) =>
    {
      this.BindingContext?
          .WhenAnyValue(x => x.Permissions)
          .Subscribe(x => UpdatePermissions(x!));

      this.BindingContext?
          .WhenAnyValue(x => x.CustomerSaveCommand.IsExecuting)
          .CombineLatest(this.BindingContext.WhenAnyValue(x => x.CustomerEditCommand.IsExecuting))
          .Subscribe(x => CanAdd(x.First || x.Second ));
    };
  }
}
