using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Handlers;
using CommunityToolkit.Maui.Core.Hosting;

namespace BelviLix.Mobile.Common.SDK
{
    public static class MauiProgram
    {
        
    }
}
