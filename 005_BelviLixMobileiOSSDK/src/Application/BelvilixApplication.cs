/*
 * Platform subclass of App that adds no behavior of its own. Its constructor passes the lazy entry
 * screen resolver, page resolver, card reader manager and logger straight to App. The container
 * builds one instance and also returns it for IApp and IEntryScreenUser.
 */
using System;
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;

namespace BelviLix.Mobile.iOS.SDK.Application
{
    public class BelvilixApplication: App
    {
        public BelvilixApplication(Lazy<IEntryScreenResolver> entryScreenResolver,
                                   IPageResolver pageResolver,
                                   ICardReaderManager cardReaderManager,
                                   ILogger logger) : base(entryScreenResolver,
                                                          pageResolver,
                                                          cardReaderManager,
                                                          logger)
        {
        }
    }
}
