// Namespaces the device settings and tap-to-pay files name in their using lines and that hold none
// of the types they use.
namespace BelviLix.Mobile.Common.Enums { }
namespace BelviLix.Mobile.Common.Messaging { }
namespace BelviLix.Mobile.Common.Services.DeviceConfigurationStorage { }
namespace BelviLix.Domain.Models.PaymentEngine.Devices { }
namespace BelviLix.Mobile.Services { }
namespace BelviLixDevices { }
namespace BelviLix.Common.Extension { }
namespace BelviLix.Mobile.Data.NewDevice { }
namespace BelviLix.Mobile.Common.Infrastructure.Resources { }
namespace BelviLix.Domain.Infrastructure.Configuration { }
namespace BelviLix.Common.Infrastructure.Resources { }
namespace BelviLix.Domain.Enums.PaymentEngine { }
namespace BelviLix.Data.DTO.Filters { }
