// Namespaces the fast deep link's files name in their using lines and that hold none of the
// types they use (Rg.Plugins.Popup.Pages is the popup library's; the popup derives from the app's
// own BindablePopupPage and uses nothing from it).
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
namespace BelviLix.Mobile.SDK.Common.UI.ExternalSDK { }
namespace BelviLix.Card.Services.VP3300 { }
namespace BelviLix.Mobile.Common.Models { }
namespace BelviLix.Redpot.Models { }
namespace BelviLix.Redpot.Services { }
namespace BelviLix.Domain.Repositories { }
namespace XamarinForms.AwesomeInput { }
