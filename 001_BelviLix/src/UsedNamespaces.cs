// Namespaces (and the two classes of using static/alias lines) that later-era files name in their
// using lines but take nothing from; declared here so those using lines resolve (the types the
// files use are in BelviLix).
namespace BelviLix.Common.Api { }
namespace BelviLix.Controls { }
namespace BelviLix.Interfaces { }
namespace BelviLix.Mobile.View { }
namespace BelviLix.Domain.Handlers { }
namespace BelviLix.Mobile.EventArguments { }
namespace BelviLix.Components.Grid { }
namespace Plugin.Fingerprint { }
namespace Plugin.Fingerprint.Abstractions { }
namespace BelviLix.Common.Enums { }
namespace BelviLix.Common.Enumeration { }
namespace BelviLix.Common.Localization { }
namespace BelviLix.Common.Exceptions { }
namespace BelviLix.Common.Helpers { }
namespace BelviLix.Core.Controls { }
namespace BelviLix.Domain.Utility { }
namespace BelviLix.Common.Util { }
namespace BelviLix.Mobile.Common.Util.Extensions { }
namespace BelviLix.Xam.Common.Constants { }
namespace BelviLix.Security { }
namespace BelviLix.Data.DataProvider { }
namespace BelviLix.Common.Extensions { public static class ExceptionExtensions { } }
namespace CKMobileCommon.Extensions { public static class DateTimeExtensions { } }
