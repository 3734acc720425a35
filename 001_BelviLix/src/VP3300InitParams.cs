using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// What the reader's popup view models start from (InitParams): the app's VP3300 manager.
    /// </summary>
    public class VP3300InitParams
    {
        public IVP3300Manager CardReaderManager => DIContainer.Instance.Resolve<IVP3300Manager>();
    }
}
