/*
 * Deep-link processed-transaction logo view model with nothing beyond StubViewModel.
 */
namespace BelviLix;
public class DeepLinkTransactionProcessedLogoViewModel : StubViewModel
{



}
