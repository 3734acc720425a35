// Namespaces that later-era files name in their using lines but take nothing from; declared here so
// those using lines resolve (the types the files use are in BelviLix).
namespace BelviLix.Common.Api { }
namespace BelviLix.Controls { }
namespace BelviLix.Helpers { }
namespace BelviLix.Interfaces { }
namespace BelviLix.Components.Grid { }
namespace Plugin.Fingerprint { }
namespace Plugin.Fingerprint.Abstractions { }
