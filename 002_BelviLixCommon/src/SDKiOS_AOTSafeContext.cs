using BelviLix.Common;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Model;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Common
{
    [JsonSerializable(typeof(List<Rapid7ExceptionLogModel>))]
    [JsonSerializable(typeof(SendSMSResponse))]
    [JsonSerializable(typeof(List<BluetoothSettingsDevice>))]
    [JsonSerializable(typeof(InternalNotifications))]
    [JsonSerializable(typeof(PageVisitModel))]
    [JsonSerializable(typeof(CreateTransactionDto))]
    [JsonSerializable(typeof(DeviceConfigurationSetting))]
    [JsonSerializable(typeof(UserTokens))]
    [JsonSerializable(typeof(BaseResponse))]
    [JsonSerializable(typeof(Dictionary<AdditionalFieldsSettingsType, bool>))]
    [JsonSerializable(typeof(Foundation.NSObject))]
    [JsonSerializable(typeof(ClickModel))]
    [JsonSerializable(typeof(UserDevices))]
    [JsonSerializable(typeof(ExceptionLog))]
    [JsonSerializable(typeof(IBaseTransactionArgs))]
    [JsonSerializable(typeof(List<DeviceDto>))]
    [JsonSerializable(typeof(TTPIOSGetTokenDto))]
    [JsonSerializable(typeof(xCore.xGateway.Transaction.Response))]
    [JsonSerializable(typeof(Dictionary<string, object>))]
    [JsonSerializable(typeof(GalnelorBaseUpdateRecordOptionsDto))]
    [JsonSerializable(typeof(List<string>))]
    [JsonSerializable(typeof(Principal))]
    [JsonSerializable(typeof(Dictionary<string, int>))]
    public partial class SDKIOS_AOTSafeContext : JsonSerializerContext { }
}
