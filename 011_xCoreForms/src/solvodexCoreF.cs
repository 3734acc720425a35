/*
 * Holds process-wide static settings and helpers for the forms layer, along with the SettingsBase
 * configuration class. SaveSignature exports a transaction response to a folder as a two-row
 * delimited file and copies one signature image next to it. SettingsBase carries printer, device,
 * menu, receipt and form options as public fields with defaults. GetGatewayURL fills the shared
 * UAT and production gateway addresses in GlobalMethods from a downloaded XML file. Update keeps a
 * backup of an existing settings file before handing off to Save.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using xCore.xGateway;
using xCore.Forms.xGateway;

namespace xCore.Forms
{
    public sealed partial class solvodexCoreF
    {
        /// <summary>
        /// When true, SaveSignature writes the CSV with a comma delimiter; otherwise it uses a
        /// semicolon.
        /// </summary>
        public static bool IsAmericanDateSystem = false;
        static eHost MyHost;
        static string MyLatestStableVersion;
        static string MyLatestDotNetVersion;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static solvodexCoreF()
        {
            Convert.ToDouble(My.Resources.Resources.ProgramUpdateDays);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProgramUpdate()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveSignature(Transaction.Response Response, string DestinationFolder)
        {
            // Create Folders
            if (System.IO.Directory.Exists(DestinationFolder) == false)
            {
                // The folder is created first so that both the CSV write and the signature copy
                // have a target; missing parent folders are created as well.
                System.IO.Directory.CreateDirectory(DestinationFolder);
            }

            // Data
            List<string[]> data = new List<string[]>();
            // The first row is the header, and the value row that follows must keep the same
            // column order. AuthAmount and Status are turned into text with ToString.
            data.Add(new string[] { "TransactionId", "OriginalTranasctionId", "Amount", "CustomerName", "ReferenceId", "MessageToPrint", "ApprovalCode", "InvoiceNumber", "MerchantAccountNumber", "Status", "ClientData" });
            data.Add(new string[] { Response.TransactionId, Response.OriginalTransactionId, Response.AuthAmount.ToString(), Response.CustomerName, Response.ReferenceNumber, Response.MessageToPrint, Response.ApprovalCode, Response.InvoiceNumber, Response.MerAcct_Number, Response.Status.ToString(), Response.ClientData });
            // Save
            if (solvodexCoreF.IsAmericanDateSystem == true)
            {
                // Both branches write the same file name and the same rows; only the delimiter
                // differs, a comma here and a semicolon in the else branch.
                CsvWriter.Write(System.IO.Path.Combine(DestinationFolder, "TransactionData.csv"), data, ',');
            }
            else
            {
                CsvWriter.Write(System.IO.Path.Combine(DestinationFolder, "TransactionData.csv"), data, ';');
            }

            // Copy the Signature
            var signaturesDirectory = CoreControl.xResources.Directory_UserDefined_Signatures();
            // Only the first file listed is copied, because the loop breaks after one pass; an
            // empty directory copies nothing. Whatever its name or format, the file is saved as
            // Signature.bmp.
            foreach (string file in signaturesDirectory.GetFiles())
            {
                {
                    var fileSystem = GlobalMethods.fso;
                    // An existing Signature.bmp is deleted before the copy, and the copy is also
                    // asked to overwrite.
                    if (fileSystem.FileExists(DestinationFolder + @"\" + @"Signature.bmp") == true)
                    {
                        fileSystem.DeleteFile(DestinationFolder + @"\" + @"Signature.bmp");
                    }

                    fileSystem.CopyFile(file, System.IO.Path.Combine(DestinationFolder, "Signature.bmp"), true);
                }

                break;
            }
        }

        /// <summary>
        /// Configuration object. Its public fields hold defaults that apply until they are changed,
        /// while AdditionalParameters, ListType and AvailableSettings are exposed as properties.
        /// </summary>
        public class SettingsBase : IymwDictionary
        {
            public string xKey; // 1.37.35

            private solvodexDictionary _AdditionalParameters;

            /// <summary>
            /// Defaults to the Fields list type until it is assigned.
            /// </summary>
            private solvodexDictionary.EnumListTypes _ListType = solvodexDictionary.EnumListTypes.Fields;

            private HashSet<string> _AvailableSettings;

            public solvodexDictionary AdditionalParameters
            {
                get
                {
                    return this._AdditionalParameters;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this._AdditionalParameters = value;;
                }
            }

            public solvodexDictionary.EnumListTypes ListType
            {
                get
                {
                    return this._ListType;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this._ListType = value;;
                }
            }

            public string PrinterName;
            public string PrinterName2;
            public string PrinterName_Reporting;
            public string DeviceName;
            public string DeviceComPort;
            public string DeviceBaud;
            public string DeviceParity;
            public string DeviceDataBits;
            public string DeviceIP;
            public string DevicePort;
            public string DevicePassword;
            public string Signature_Message2;
            public string Signature_Message3;
            public string Signature_Message4;
            public string Signature_Message5;
            public bool EnableDeviceSwipe = true;
            public string Custom01Alias;
            public string Custom02Alias;
            public string ReceiptFormat = "Full";
            public bool ShowMenuOther = true;
            public bool ShowMenuOther_EWic = true;
            public bool ShowMenuOther_Save = true;
            public bool ShowMenuOther_AuthOnly = true;
            public bool ShowMenuOther_PostAuth = true;
            public bool ShowMenuOther_BatchUpload = true;
            public bool ShowMenuOther_BatchUpload_Check = true;
            public bool ShowMenuOther_BatchUpload_CC = true;
            public bool ShowMenuOther_BatchUpload_SFTP = true;
            public bool ShowMenuOther_PC_BatchUpload = true;
            public bool ShowMenuSettings = true;
            public bool ShowMenuSettings_CustomerReceipt = true;
            public bool ShowMenuSettings_MerchantReceipt = true;
            public bool ShowMenuSettings_CustomerReceipt_ChangePrinter = true;
            public bool ShowMenuSettings_MerchantReceipt_ChangePrinter = true;
            public bool ShowMenuSettings_CustomerReceipt_TurnOnOff = true;
            public bool ShowMenuSettings_MerchantReceipt_TurnOnOff = true;
            public bool BatchUpload_CC_Internal = true;
            public bool ShowMenuSupport = true;
            public bool ShowMenuSupport_Void = true;
            public bool ShowMenuGift = false;
            public bool ShowMenuSearch = true;
            public bool PromptForDebit = true;
            public bool GiftRewardExp = false;
            public bool RequireSignature;
            public decimal EnableDeviceSignature_MinAmount = -1;
            public bool RequireSignatureKeyed = false;
            public bool RequireAVS = false;
            public bool RequireCVV = false;
            public bool RequireAVS_Zip = false;
            public bool Debug = false;
            public string MID;
            public bool FSA = false;
            public string SslLibrary = "tls";
            public string Merchant_DBA;
            public string Merchant_Phone;
            public bool AllowDuplicate = false;
            public bool ExitFormIfApproved = false;
            public bool ExitFormIfNotApproved = false;
            public bool ExitFormOnDeviceError = false;
            public bool EnableKeyedEntry = true;
            public bool EnableStoredAccount = false;
            public bool EnableSilentMode = false;
            public bool EnableMultipleKeys = false;
            public bool EnableWelcomeScreen = false;
            public bool EnableServiceFee = false;
            public string StoredAccount_Message;
            public bool RequireLastFourVerification = true;
            public bool Receipt_Merchant_Disabled = false;
            public bool Receipt_Customer_Disabled = false;
            public bool Receipt_AuthOnly_Disabled = false;
            public string Logger_Path;
            public string PC_BatchUpload = @"\\192.168.3.2\test";
            public int FormHeight = 800;
            public int FormWidth = 1279;
            public int FormTimeout = 180; // in seconds
            public bool HideAdditionalInfo = false;
            public bool ShowMenu = false;
            public bool ShowMenuDebit = false;
            public bool ShowMenuAllowDuplicate = false;
            public bool ShowMenuInstallments = false;
            public bool ShowKeyPad = false;
            public bool ShowCenterScreen = false;
            public bool RecognizeEBT;
            public bool RequireSignatureDebit = false;
            public bool RequireSignatureGift = true;
            public bool RequireReportingPIN = false; // 1.37.21
            public string CorpName;
            public string CorpNumber;
            public bool ShowGiftMenu = true; // Java x40 2.16.13
            public string SourceKey; // 1.37.35

            public HashSet<string> AvailableSettings
            {
                get
                {
                    return this._AvailableSettings;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this._AvailableSettings = value;;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Load(string FileName)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Save(string FilePath, bool RemoveDefaultValues = true)
            {
            }

            /// <summary>
            /// An existing file at Filepath is renamed to Filepath plus ".Bak", and then Save is
            /// called with the same path and flag. When no file exists, Save is called directly.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Update(string Filepath, bool RemoveDefaultValues = true)
            {
                {
                    var fileSystem = GlobalMethods.fso;
                    if (fileSystem.FileExists(Filepath))
                    {
                        fileSystem.MoveFile(Filepath, Filepath + ".Bak");
                    }

                    this.Save(Filepath, RemoveDefaultValues);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void GetGatewayURL()
            {
                // Get the Gateway URL from the online configuration file
                string url = "https://gateway-config.example/ApiURLEdgeWapiFiles/EdgeGateway.xml";
                using (var httpClient = new System.Net.Http.HttpClient())
                {
                    using (var request = new System.Net.Http.HttpRequestMessage(new System.Net.Http.HttpMethod("GET"), url))
                    {
                        // Blocking on Result makes this method run synchronously on the calling
                        // thread. A failed request surfaces from Result as an AggregateException,
                        // while a non-success status still has its content read.
                        var response = httpClient.SendAsync(request).Result;
                        var xmlResult = response.Content.ReadAsStringAsync().Result;
                        XmlDocument doc = new XmlDocument();
                        // A null resolver stops XmlDocument from fetching any external DTDs or
                        // entities referenced by the downloaded text.
                        doc.XmlResolver = null;
                        doc.LoadXml(xmlResult);
                        // Every Host element under EdgeWsHost/Hosts is scanned, and each UAT or
                        // Prod value overwrites the shared static, so the last one read wins. If
                        // nothing matches, the existing URLs stay as they were.
                        foreach (XmlNode node in doc.SelectNodes("EdgeWsHost/Hosts/Host"))
                        {
                            foreach (XmlNode node2 in node.SelectNodes("UAT"))
                                xCore.Forms.GlobalMethods.xGateway_UAT_URL = node2.InnerText;
                            foreach (XmlNode node2 in node.SelectNodes("Prod"))
                                xCore.Forms.GlobalMethods.xGateway_PRD_URL = node2.InnerText;
                        }

                    }
                }
            }
        }
    }
}
