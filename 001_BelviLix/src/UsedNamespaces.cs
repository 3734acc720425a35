// Namespaces that files name in their using lines but take nothing from (the types they use are in
// BelviLix; Rg.Plugins.Popup.Pages is the popup library's, and the popups that name it derive from the
// app's own BindablePopupPage), and the two classes using static lines name; declared here so those lines resolve.
#if BELVILIX_CORE // BelviLix.Core compiles this file too, for the three namespaces 002's SDKPaymentEngine.Android.cs names
namespace BelviLix.Domain.Helpers { }
namespace BelviLix.SDK.Currency { }
namespace BelviLix.SDK.ExtensionMethods { }
#else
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
namespace BelviLix.Mobile.Common.Entities { }
namespace BelviLix.Mobile.Framework { }
namespace BelviLix.Mobile.ViewModel { }
namespace BelviLix.Utility { }
namespace BelviLix.Card.Models { }
namespace BelviLix.Authentication { }
namespace BelviLix.Common.Caching { }
namespace BelviLix.Domain.Common.Caching { }
namespace BelviLix.Domain.Common.ErrorHandling { }
namespace BelviLix.Domain.Common.Messaging { }
namespace BelviLix.Domain.Common.Tasks { }
namespace BelviLix.Domain.Interfaces.Services.Tranasctions { }
namespace BelviLix.Models.Bindables { }
namespace BelviLix.Views { }
namespace EXP.Domain.Interfaces.Repositories { }
namespace EXP.Domain.Views { }
namespace BelviLix.Common.ViewModelBases { }
namespace Rg.Plugins.Popup.Pages { }
namespace BelviLix.Data.Remote { }
namespace BelviLix.Card.Services.VP3300 { }
namespace BelviLix.Mobile.Common.Models { }
namespace BelviLix.Redpot.Models { }
namespace BelviLix.Redpot.Services { }
namespace BelviLix.Domain.Repositories { }
namespace XamarinForms.AwesomeInput { }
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
#endif
