/*
 * Declares the public class ExternalSDKDirectRequestProvider in the mobile SDK namespace, with no
 * members.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using System.Diagnostics.Tracing;
using BelviLix.Mobile.Data;
using CommunityToolkit.Maui.Core;
using BelviLix.Mobile.Domain;
using BelviLix.Domain.Services;

namespace BelviLix.Mobile.Common.SDK
{
    public class ExternalSDKDirectRequestProvider
    {
    }
}
