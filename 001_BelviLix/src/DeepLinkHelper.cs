/*
 * Turns a deep-link query string into transaction parameters and the screens or redirects that
 * answer it. DecodeQueryParams splits and decodes the raw query into a dictionary.
 * ConvertArgsFromQuery maps that dictionary onto the transaction service's args object, and
 * ComputeFormVisibility reads the same dictionary to pick a form layout.
 * ValidateDeepLinkParameters checks the result, which then feeds ResolveDeepLinkScreen. Failures
 * can go to ResolveDeepLinkErrorScreen or SendErrorResponse, which sends an error payload back to
 * the caller's URL through the system launcher.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Domain.Args;
using BelviLix.Domain.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using Xamarin.Essentials;

namespace BelviLix
{
    /// <summary>
    /// Stateless helpers; the only shared state they touch is what they resolve from
    /// DIContainer.Instance.
    /// </summary>
    public static class DeepLinkHelper
    {
        /// <summary>
        /// Returns an empty dictionary for an empty query, because splitting "" gives a single
        /// entry with no '='. A null query throws at TrimStart. Keys are compared with the
        /// dictionary's default case-sensitive comparer, and a key repeated in the query makes Add
        /// throw ArgumentException.
        /// </summary>
        public static Dictionary<string, string> DecodeQueryParams(string query)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // Only leading '?' characters are removed, so the query may be passed with or without
            // its question mark.
            string cleanedQuery = query.TrimStart(new char[] { '?' });
            string[] parameters = cleanedQuery.Split(new char[] { '&' });

            foreach (string parameter in parameters)
            {
                int firstOccurenceOfEqualSign = parameter.IndexOf("=");

                // Fragments with no '=' at all, such as a bare flag, are dropped rather than
                // stored with an empty value.
                if (firstOccurenceOfEqualSign == -1)
                {
                    continue;
                }

                // Splitting on the first '=' only keeps any later '=' in the value, so "xKey=ab=c"
                // gives key "xKey" and value "ab=c".
                string keyName = parameter.Substring(0, firstOccurenceOfEqualSign);
                // The length is computed from the still-encoded key, which is why decoding waits
                // until after both substrings are taken.
                string keyValue = parameter.Substring(firstOccurenceOfEqualSign + 1, parameter.Length - keyName.Length - 1);
                keyName = HttpUtility.UrlDecode(keyName);
                // Values are URL-decoded and then HTML-decoded, so "a%26amp%3Bb" becomes "a&amp;b"
                // and then "a&b"; keys get URL decoding only.
                keyValue = WebUtility.HtmlDecode(HttpUtility.UrlDecode(keyValue));
                result.Add(keyName, keyValue);
            }

            return result;
        }
        /// <summary>
        /// Writes each recognised key onto the args object exposed by the resolved transaction
        /// service, so properties whose key is absent or fails to parse keep whatever value that
        /// object already held. Unrecognised keys are ignored here. The Enable* keys are read
        /// separately by ComputeFormVisibility. Each case is handled on its own, so the order of
        /// keys does not matter except that later matches overwrite earlier ones.
        /// </summary>
        public static DeepLinkParameters ConvertArgsFromQuery(Dictionary<string, string> query)
        {
            IDeepLinkCardNumberTransactionArgs args = DIContainer.Instance.Resolve<ITransactionService>().DeepLinkCardNumberTransactionArgs;
            // Stays None unless xCommand both parses and maps, and None later fails validation.
            TransactionProcessType command = TransactionProcessType.None;
            Uri redirectUri = null;

            foreach (KeyValuePair<string, string> keyValue in query)
            {
                switch (keyValue.Key)
                {
                    case "xAllowDuplicate":
                        {
                            if (bool.TryParse(keyValue.Value, out bool bResult))
                            {
                                args.AllowDuplicate = bResult;
                            }
                            break;
                        }
                    case "xAmount":
                        {
                            // The invariant culture and NumberStyles.Any make "1,234.50" parse as
                            // 1234.5 on every device locale; an unparsable amount leaves
                            // ChargeAmount unchanged.
                            if (double.TryParse(keyValue.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out double dParameter))
                            {
                                args.ChargeAmount = dParameter;
                            }
                            break;
                        }
                    case "xAuthCode":
                        {
                            args.AuthCode = keyValue.Value;
                            break;
                        }
                    case "xBillCity":
                        {
                            args.BillingCity = keyValue.Value;
                            break;
                        }
                    case "xBillCompany":
                        {
                            args.BillingCompany = keyValue.Value;
                            break;
                        }
                    case "xBillCountry":
                        {
                            args.BillingCountry = keyValue.Value;
                            break;
                        }
                    case "xBillFirstName":
                        {
                            args.BillingFirstName = keyValue.Value;
                            break;
                        }
                    case "xBillLastName":
                        {
                            args.BillingLastName = keyValue.Value;
                            break;
                        }
                    case "xBillState":
                        {
                            args.BillingProvince = keyValue.Value;
                            break;
                        }
                    case "xBillStreet":
                        {
                            args.BillingAddress = keyValue.Value;
                            break;
                        }
                    case "xBillPhone":
                        {
                            args.BillingPhoneNumber = keyValue.Value;
                            break;
                        }
                    case "xBillZip":
                        {
                            args.BillingPostcode = keyValue.Value;
                            break;
                        }
                    case "xShipCity":
                        {
                            args.ShippingCity = keyValue.Value;
                            break;
                        }
                    case "xShipCompany":
                        {
                            args.ShippingCompany = keyValue.Value;
                            break;
                        }
                    case "xShipFirstName":
                        {
                            args.ShippingFirstName = keyValue.Value;
                            break;
                        }
                    case "xShipLastName":
                        {
                            args.ShippingLastName = keyValue.Value;
                            break;
                        }
                    case "xShipState":
                        {
                            args.ShippingProvince = keyValue.Value;
                            break;
                        }
                    case "xShipStreet":
                        {
                            args.ShippingAddress = keyValue.Value;
                            break;
                        }
                    case "xShipPhone":
                        {
                            args.ShippingPhoneNumber = keyValue.Value;
                            break;
                        }
                    case "xShipZip":
                        {
                            args.ShippingPostcode = keyValue.Value;
                            break;
                        }
                    case "xExp":
                        {
                            // An expiration that ExpirationDate cannot parse is skipped, leaving
                            // the previous ExpirationDate in place.
                            if (ExpirationDate.TryCreate(keyValue.Value, out ExpirationDate result))
                            {
                                args.ExpirationDate = result.DateValue;
                            }
                            break;
                        }
                    case "xCardNum":
                        {
                            args.CardNumber = keyValue.Value;
                            break;
                        }
                    case "xCommand":
                        {
                            // Two steps: the text must first be a known CommandType, then
                            // ConvertCommandToTransactionType maps it, and that mapping may still
                            // yield None.
                            if (Commands.TryConvertToType(keyValue.Value, out CommandType commandType))
                            {
                                command = ConvertCommandToTransactionType(commandType);
                            }
                            break;
                        }
                    case "xKey":
                        {
                            args.PrincipalxKey = keyValue.Value;
                            break;
                        }
                    case "xCustReceipt":
                        {
                            //parameter is a String. It should be "True" or "False".
                            if (bool.TryParse(keyValue.Value, out bool custRecepResult))
                            {
                                args.SendEmailReceipt = custRecepResult;
                            }
                            break;
                        }
                    case "xEmail":
                        {
                            args.EmailReceiptAddress = keyValue.Value;
                            break;
                        }
                    case "xRedirectURL":
                        {
                            // UriKind.Absolute rejects relative paths, so only a full URI becomes
                            // the redirect target; anything else leaves redirectUri null and fails
                            // validation.
                            if (Uri.TryCreate(keyValue.Value, UriKind.Absolute, out Uri parsedUri))
                            {
                                // Only a URI that carries a scheme is accepted.
                                if (!string.IsNullOrEmpty(parsedUri.Scheme))
                                {
                                    redirectUri = parsedUri;
                                }
                            }
                            break;
                        }
                    case "xCustom01":
                        {
                            args.Custom01 = keyValue.Value;
                            break;
                        }
                    case "xCustom02":
                        {
                            args.Custom02 = keyValue.Value;
                            break;
                        }
                    case "xCustom03":
                        {
                            args.Custom03 = keyValue.Value;
                            break;
                        }
                    case "xCVV":
                        {
                            // The value is accepted only if it parses as an integer, but the
                            // original string is stored, so a code such as "012" keeps its leading
                            // zero.
                            if (int.TryParse(keyValue.Value, out int iParameter))
                            {
                                args.Cvv = keyValue.Value;
                            }
                            break;
                        }
                    case "xName":
                        {
                            args.CardholderName = keyValue.Value;
                            break;
                        }
                    case "xInvoice":
                        {
                            args.Invoice = keyValue.Value;
                            break;
                        }
                    case "xPoNum":
                        {
                            args.PoNumber = keyValue.Value;
                            break;
                        }
                    case "xDescription":
                        {
                            args.Description = keyValue.Value;
                            break;
                        }
                    case "xUserName":
                        {
                            args.UserName = keyValue.Value;
                            break;
                        }
                    case "xZip":
                        {
                            args.PostalCode = keyValue.Value;
                            break;
                        }
                    case "xStreet":
                        {
                            args.Address = keyValue.Value;
                            break;
                        }
                    // Either of these two keys aborts the whole conversion with
                    // NotSupportedException; no parameters object is returned.
                    case "xRefNum":
                    case "xRequirePin":
                        {
                            throw new NotSupportedException("xRequirePin is not supported.");
                        }
                }
            }

            // Form visibility is computed from the raw dictionary, not from args, because its keys
            // have no case above.
            return new DeepLinkParameters
            {
                CommandType = command,
                TransactionArgs = args,
                RedirectUrl = redirectUri,
                FormVisibility = ComputeFormVisibility(query)
            };
        }
        /// <summary>
        /// Turns the two optional Enable* flags into a layout. An absent or unparsable device flag
        /// counts as false, and an absent or unparsable keyed flag counts as true. Keyed entry
        /// alone therefore never hides the manual form: it appears in every result except
        /// CardReaderFormOnly, which needs device=true and keyed=false.
        /// </summary>
        private static NewTransactionFormVisibilityType ComputeFormVisibility(Dictionary<string, string> query)
        {
            // With neither key present the result is ManualFormOnly. This matches what the later
            // branches would give anyway (device false with keyed true), but this way skips them.
            if (!query.ContainsKey("EnableDeviceInsertSwipeTap") &&
                !query.ContainsKey("EnableKeyedEntry"))
            {
                //Default cases

                return NewTransactionFormVisibilityType.ManualFormOnly;
            }


            //false by default as default response
            bool deviceInsertSwipeTap, enableKeyedEntry;

            bool deviceInsertSwipeTapExists = query.ContainsKey("EnableDeviceInsertSwipeTap");

            if (deviceInsertSwipeTapExists)
            {
                //Device Insert, Swipe, or Tap is enabled or disabled from DeepLink. Decides on input.
                if (bool.TryParse(query["EnableDeviceInsertSwipeTap"], out bool bResult))
                {
                    deviceInsertSwipeTap = bResult;
                }
                else
                {
                    //Cannot parse. An invalid or empty value was provided.
                    deviceInsertSwipeTap = false;
                }
            }
            else
            {
                deviceInsertSwipeTap = false;
            }

            bool enableKeyedEntryExists = query.ContainsKey("EnableKeyedEntry");

            //True by default as default response
            if (enableKeyedEntryExists)
            {
                if (bool.TryParse(query["EnableKeyedEntry"], out bool bResult))
                {
                    enableKeyedEntry = bResult;
                }
                else
                {
                    //Cannot parse. An invalid or empty value was provided. enables card number entry
                    enableKeyedEntry = true;
                }
            }
            else
            {
                enableKeyedEntry = true;
            }

            // Example: only EnableDeviceInsertSwipeTap=true gives device=true and keyed=true by
            // default, so BothManualAndCardReader is returned.
            if (enableKeyedEntry && deviceInsertSwipeTap)
            {
                //Enables both keyed entry and device reader buttons
                return NewTransactionFormVisibilityType.BothManualAndCardReader;
            }
            else if(!enableKeyedEntry && !deviceInsertSwipeTap)
            {
                //Switches to card number entry. Device Swipe or Tap will be disabled.
                return NewTransactionFormVisibilityType.ManualFormOnly;
            }
            else if(!enableKeyedEntry && deviceInsertSwipeTap)
            {
                //Enables device reader button, disables keyed entry button
                return NewTransactionFormVisibilityType.CardReaderFormOnly;
            }
            else if(enableKeyedEntry && !deviceInsertSwipeTap)
            {
                //enables keyed entry button and disables device reader button
                return NewTransactionFormVisibilityType.ManualFormOnly;
            }
            else
            {
                throw new ArgumentException("Logical error - one of the computations should have given a result.");
            }
        }
        /// <summary>
        /// Maps the nine listed command types one-to-one by name; any other CommandType value falls
        /// through to None.
        /// </summary>
        public static TransactionProcessType ConvertCommandToTransactionType(CommandType commandType)
        {
            switch (commandType)
            {
                case CommandType.Capture:
                    {
                        return TransactionProcessType.Capture;
                    }
                case CommandType.Void:
                    {
                        return TransactionProcessType.Void;
                    }
                case CommandType.Charge:
                    {
                        return TransactionProcessType.Charge;
                    }
                case CommandType.Refund:
                    {
                        return TransactionProcessType.Refund;
                    }
                case CommandType.Credit:
                    {
                        return TransactionProcessType.Credit;
                    }
                case CommandType.AuthOnly:
                    {
                        return TransactionProcessType.AuthOnly;
                    }
                case CommandType.GiftRedeem:
                    {
                        return TransactionProcessType.GiftRedeem;
                    }
                case CommandType.GiftIssue:
                    {
                        return TransactionProcessType.GiftIssue;
                    }
                case CommandType.GiftBalance:
                    {
                        return TransactionProcessType.GiftBalance;
                    }
            }
            return TransactionProcessType.None;
        }
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so message names only the
        /// earliest problem: redirect URL, then principal key, then command, then amount. On
        /// success message stays "".
        /// </summary>
        public static bool ValidateDeepLinkParameters(DeepLinkParameters parameters, out string message)
        {
            message = "";
            // Checked first because the redirect URL is where any error response for this link
            // would be sent.
            if (parameters.RedirectUrl == null)
            {
                message = "xRedirectURL is missing.";
                return false;
            }
            if (string.IsNullOrEmpty(parameters.TransactionArgs.PrincipalxKey))
            {
                message = "Principal key is missing.";
                return false;
            }
            if(parameters.CommandType == TransactionProcessType.None)
            {
                message = "Command is missing or invalid";
                return false;
            }
            // A zero or negative ChargeAmount fails here, which also catches an amount that was
            // never set if the args object starts at 0.
            if (parameters.TransactionArgs?.ChargeAmount <= 0)
            {
                message = "Charge amount is missing or invalid";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Replaces the root screen with the logo page through the resolved IEntryScreenUser.
        /// </summary>
        public static void ShowBelvilixLogoPage()
        {
            DeepLinkTransactionProcessedLogoPage page = new DeepLinkTransactionProcessedLogoPage();
            IEntryScreenUser entryScreenUser = DIContainer.Instance.Resolve<IEntryScreenUser>();
            entryScreenUser.UseRootScreen(page, true);
        }
        /// <summary>
        /// Hands the URI to Xamarin.Essentials Launcher. Every exception is swallowed, so callers
        /// get no signal when nothing could open it.
        /// </summary>
        public async static Task SendDeepLinkInBrowser(Uri RedirectUri)
        {
            try
            {
                await Launcher.OpenAsync(RedirectUri);
            }
            catch (Exception)
            {
                //No browser app found.
            }
        }
        /// <summary>
        /// Rebuilds the URL from scheme, host and absolute path only, so any port, user info,
        /// existing query or fragment in url is dropped before the payload is appended. The payload
        /// is appended as given, so it must already be encoded. The method returns false with uri
        /// null when url is not absolute, the payload is null or whitespace, or the rebuilt string
        /// does not parse.
        /// </summary>
        public static bool TryCreateRedirectUrlWithPayload( string url, string keyValuePairsPayload, out Uri uri)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri destUri))
            {
                if (!string.IsNullOrWhiteSpace(keyValuePairsPayload))
                {
                    string uriString = destUri.Scheme + "://" + destUri.Host + destUri.AbsolutePath + "?" + keyValuePairsPayload;

                    if (Uri.TryCreate(uriString, UriKind.Absolute, out Uri finalUri))
                    {
                        uri = finalUri;
                        return true;
                    }
                }
            }
            uri = null;
            return false;
        }

        /// <summary>
        /// Builds xError, xResult=E and xStatus=Error as an encoded query and opens the caller's
        /// URL with it. Nothing is sent, and no error is raised, when the URL cannot be rebuilt.
        /// </summary>
        public async static Task SendErrorResponse(string url, string errorMessage)
        {
            Dictionary<string, string> payloadDictionary = new Dictionary<string, string>();
            payloadDictionary.Add("xError", errorMessage);
            payloadDictionary.Add("xResult", "E");
            payloadDictionary.Add("xStatus", "Error");

            string payload = "";

            foreach (var item in payloadDictionary)
            {

                // Each key and value is URL-encoded, so spaces in the message become '+' and '&'
                // or '=' inside it cannot split the pairs.
                payload += HttpUtility.UrlEncode(item.Key) + "=" + HttpUtility.UrlEncode(item.Value) + "&";
            }
            // Removes the trailing separator left by the loop, which appends '&' after every pair.
            string keyValuePairs = payload.TrimEnd(new char[] { '&' });

            if (TryCreateRedirectUrlWithPayload(url, keyValuePairs, out Uri finalUrl))
            {
                await SendDeepLinkInBrowser(finalUrl);
            }
        }
        /// <summary>
        /// Resets the resolver's scope before resolving, so the new view model is built within the
        /// new scope. The callback registers this link's args and redirect URI as instances. The
        /// trailing DI parameters pass the charge amount, wrapped in ChargeAmountViewModel, plus
        /// the command type, form visibility and redirect URL.
        /// </summary>
        public static Xamarin.Forms.Page ResolveDeepLinkScreen(DeepLinkParameters parameters, IPageResolver pageResolver)
        {
            #region Resetting DI Scope
            ViewModelResolver viewModelResolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            viewModelResolver.ResetScope();
            #endregion

            if (viewModelResolver.ResolveStartViewModel(out DeepLinkNewTransactionViewModel viewModel, builder =>
            {
                builder.RegisterInstance(parameters.TransactionArgs)
                       .As<IDeepLinkCardNumberTransactionArgs>();

                builder.RegisterInstance(parameters.RedirectUrl)
                       .As<Uri>();
            }, false,
            new ChargeAmountViewModel(parameters.TransactionArgs.ChargeAmount).ToDIParameter(),
            parameters.CommandType.ToDIParameter(),
            parameters.FormVisibility.ToDIParameter(),
            parameters.RedirectUrl.ToDIParameter()))
            {
                // Type is assigned after resolution as well, so the view model always carries this
                // link's command.
                viewModel.Type = parameters.CommandType;
                return pageResolver.Resolve(viewModel);

            }
            else
            {
                // A failed resolution is an unrecoverable state here, so the caller gets an
                // exception instead of a null page.
                throw new System.InvalidProgramException("Screen can not be provided.");
            }
        }
        /// <summary>
        /// Uses the same scope reset as ResolveDeepLinkScreen but no extra registrations; the
        /// message is assigned to the resolved view model before its page is built.
        /// </summary>
        public static Xamarin.Forms.Page ResolveDeepLinkErrorScreen(string message, IPageResolver pageResolver)
        {
            #region Resetting DI Scope
            ViewModelResolver viewModelResolver = DIContainer.Instance.Resolve<ViewModelResolver>();
            viewModelResolver.ResetScope();
            #endregion

            if (viewModelResolver.ResolveStartViewModel(out DeepLinkErrorViewModel viewModel))
            {
                viewModel.Message = message;

                return pageResolver.Resolve(viewModel);
            }
            else
            {
                throw new System.InvalidProgramException("Screen can not be provided.");
            }
        }
    }
}
