/*
 * A CardNumberBehavior that turns IsEnabled on before attaching, so valid numbers move focus on.
 */
namespace BelviLix
{
    public class DeepLinkCardNumberBehavior : CardNumberBehavior
    {
        protected override void OnAttachedTo(CKEntry bindable)
        {
            IsEnabled = true;
            base.OnAttachedTo(bindable);
        }
    }
}
