// Namespaces the newer keyed flow's files name in their using lines and that hold none of the types they use.
namespace BelviLix.Domain.Enums { }
namespace BelviLix.Domain.Utility { }
namespace BelviLix.Common.Util { }
namespace BelviLix.Mobile.Common.Util.Extensions { }
namespace BelviLix.Xam.Common.Constants { }
namespace BelviLix.Helpers { }
namespace BelviLix.Data.DTO { }
namespace BelviLix.Data.DTO.Filters { }
namespace BelviLixDevices { }
namespace BelviLix.Security { }
namespace BelviLix.Data.DataProvider { }
