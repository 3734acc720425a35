// The iOS host's part, as the AppDelegate does it: the platform's Forms.Init (here the stand-in
// in stubs/Platform), the application from BelvilixApplicationProvider.Create(), made the running
// application (Forms.LoadApplication, as the AppDelegate's LoadApplication). It prints the page
// the app shows: the log-in page, or the root screen when a session is stored. Set BELVILIX_SERVER to the server stand-in first. The card reader is the
// stand-in in stubs/CardReader, registered as the platform registers its reader service.
using System;
using BelviLix;
using BelviLix.CardReaderStandIn;
using BelviLix.Mobile.iOS.SDK.Application;
using Xamarin.Forms;

Forms.Init();
DependencyService.RegisterSingleton<ICardReaderService>(new CardReaderStandIn());
var app = BelvilixApplicationProvider.Create();
Forms.LoadApplication(app);

var mainPage = app.MainPage;
var navigationPage = (mainPage as CKMasterDetailsPage)?.Detail as NavigationPage ?? mainPage as NavigationPage;
var shown = navigationPage?.CurrentPage ?? mainPage;
Console.WriteLine($"{mainPage?.GetType().Name}: {shown?.GetType().Name}");
