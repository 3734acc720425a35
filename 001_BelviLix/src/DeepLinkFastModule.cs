/*
 * Registers the deep-link fast screens and their argument provider in an Autofac container under
 * the "deep-link-fast" scope tag. Each view model is constructed once when the module loads and
 * registered as that instance, so every resolution returns the same object.
 */
using Autofac;
using BelviLix.Common;
using BelviLix;

namespace BelviLix
{
    public class DeepLinkFastModule : BaseModule
    {
        public const string Tag = "deep-link-fast";

        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            // Exposed only through IKickstarterDeepLinkArgsProvider, keyed by the card-reader args
            // key.
            builder.RegisterInstance(new DeepLinkCardReaderArgsProvider(DeepLinkCardReaderArgsProvider.CardReaderArgsKey)).As<IKickstarterDeepLinkArgsProvider>();
            // RegisterInstance hands out this same object on every resolve instead of building a
            // new one.
            builder.RegisterInstance(new DeepLinkFastPairingViewModel4()).AsSelf();
            builder.RegisterInstance(new DeepLinkFastCardReadingViewModel4()).AsSelf();
            builder.RegisterInstance(new DeepLinkFastManualViewModel()).AsSelf();
            builder.RegisterInstance(new DeepLinkFastRejectedFlowViewModel()).AsSelf();
            builder.RegisterInstance(new DeepLinkFastNewTransactionFlowViewModel()).AsSelf();
            builder.RegisterInstance(new DeepLinkFastChargeAmountViewModel()).AsSelf();
            builder.RegisterInstance(new DeepLinkFastTotalAmountViewModel()).AsSelf();
            builder.RegisterInstance(new DeepLinkFastDoneViewModel()).AsSelf();
        }
    }
}
