/*
 * Holds small SDK entry points: an empty visual request provider, a configurator that adds the
 * out-of-scope UI lifecycle to an Autofac ContainerBuilder, and process-wide switches that choose
 * which new-transaction forms are visible.
 */
using Autofac;
using BelviLix.Common;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common.UI
{
    public class ExternalSDKVisualRequestProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExternalSDKVisualRequestProvider()
        {
        }
    }
}

namespace BelviLix.Mobile.SDK.Common.UI.ExternalSDK
{
    public class DIContainerConfigurator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeDependencyInjectionContainer(ContainerBuilder builder)
        {
            // Delegates the registration, so the container resolves ISDKOutOfScopeUILifecycle as
            // one shared SDKOutOfScopeUILifecycle.
            Mobile.SDK.Common.UI.SDKOutOfScopeUILifecycle.Register(ref builder);
        }
    }
    public static class ScreenVisibility
    {
        /// <summary>
        /// Both switches start false, so GetFormVisibilityType returns None until a setter runs.
        /// Because they are static, every caller in the process shares these values.
        /// </summary>
        private static bool _enableKeyedEntry = false;
        private static bool _enableDeviceInsertSwipeTap = false;

        public static bool EnableKeyedEntry { set => _enableKeyedEntry = value; }
        public static bool EnableDeviceInsertSwipeTap { set => _enableDeviceInsertSwipeTap = value;}

        public static NewTransactionFormVisibilityType GetFormVisibilityType
        {
            get
            {
                // Both enabled gives BothManualAndCardReader; keyed entry alone gives ManualFormOnly;
                // insert, swipe or tap alone gives CardReaderFormOnly.
                if (_enableKeyedEntry && _enableDeviceInsertSwipeTap)
                    return NewTransactionFormVisibilityType.BothManualAndCardReader;

                else if (_enableKeyedEntry)
                    return NewTransactionFormVisibilityType.ManualFormOnly;
                
                else if (_enableDeviceInsertSwipeTap)
                    return NewTransactionFormVisibilityType.CardReaderFormOnly;

                else
                    return NewTransactionFormVisibilityType.None;
            }
        }
    }
}
