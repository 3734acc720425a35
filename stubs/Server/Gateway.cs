// Stand-in for the payment gateway (x1.payments.example/gateway and /report): form fields in, the
// gateway's one-line "xResult=A&xRefNum=..." answer out, as OneLineHttpResponseParser reads it.
// Error codes and texts are the ones 003 ErrorHandler maps. A swipe (xMagstripe) is read as plain
// track 1/2 data or EMV TLV (tags 5A, 5F24, 57).
using System.Globalization;
using System.Net;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace BelviLix.Server;

public static class Gateway
{
	static readonly CultureInfo Us = CultureInfo.GetCultureInfo("en-US"), Inv = CultureInfo.InvariantCulture;
	static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
	{
		["01526"] = "Specified source key not found", ["01226"] = "Invalid_Command", ["01203"] = "Amount Required",
		["01211"] = "Negative amount not allowed", ["01473"] = "Card or Magstripe Required", ["01477"] = "Expiration Date Required",
		["01094"] = "Invalid CC Account Number", ["01251"] = "Card Expired", ["01204"] = "Invalid Token",
		["01100"] = "Transaction Not Found", ["01462"] = "Transaction Previously Voided",
		["01070"] = "Transaction type is not voidable. Issue refund instead.", ["01201"] = "Refund amount exceeds sale amount",
		["01122"] = "The transaction ID is invalid for this transaction type", ["01194"] = "Amount exceeds original transaction amount.",
		["01270"] = "No Open Batches Found", ["01029"] = "AuthCode Required", ["01233"] = "Account Required",
		["01510"] = "Routing or MICR Required", ["01275"] = "Invalid Routing Number", ["01221"] = "Invalid GiftCard Number",
		["01411"] = "Insufficent_Funds", ["01479"] = "Invalid Card"
	};
	// Request fields that are not kept with a transaction (card data, credentials, control fields).
	static readonly HashSet<string> NotKept = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"xKey", "xCommand", "xCardNum", "xCVV", "xMagstripe", "xAccount", "xRouting", "xToken", "xExp", "xAmount", "xRefNum",
		"xSoftwareName", "xSoftwareVersion", "xVersion", "xSdkVersion", "xSdkName", "xAllowDuplicate", "xUseClientIp", "xOOS"
	};
	// Report request fields that are not filters.
	static readonly HashSet<string> NotFilters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"xKey", "xCommand", "xBeginDate", "xEndDate", "xGetNewest", "xMaxRecords", "xFields", "xSoftwareName", "xSoftwareVersion",
		"xVersion", "xSdkVersion", "xSdkName", "xRefNum", "xEmail", "xCustReceipt", "xBatch"
	};
	// Commands that move money in a batch total (sales positive, refunds and credits negative).
	static readonly HashSet<string> Settled = new HashSet<string> { "cc:sale", "cc:capture", "cc:postauth", "cc:refund", "cc:credit" };
	const int ReportMax = 1000;

	public static string Handle(State s, Dictionary<string, string> f)
	{
		var command = Get(f, "xCommand").ToLowerInvariant();
		var key = s.ActiveKey(Get(f, "xKey"));
		if (key == null)
			return Error(s, "01526");
		switch (command)
		{
			case "oos:validate": return Validate(s, key);
			case "cc:sale": case "cc:authonly": case "cc:credit": case "cc:postauth": case "cc:save":
			case "check:sale": case "check:credit": case "check:save":
			case "gift:issue": case "gift:redeem": case "gift:balance":
				return NewTransaction(s, key, command, f);
			case "cc:capture": return Capture(s, key, f);
			case "cc:void": case "cc:voidrelease": case "check:void": return Void(s, key, f);
			case "cc:voidrefund":
				var target = Find(s, key, f);
				return target != null && s.Batches.Any(b => b.Id == target.Batch && b.Closed != null) ? Refund(s, key, command, f) : Void(s, key, f);
			case "cc:refund": case "check:refund": return Refund(s, key, command, f);
			case "cc:adjust": case "check:adjust": return Adjust(s, key, f);
			case "cc:settle": return Settle(s, key);
			case "report:all": case "report:approved": case "report:declined": case "report:transactions":
			case "report:transaction": case "report:related":
				return Report(s, key, command, f);
			case "report:batch": return BatchReport(s, key, f);
			default: return Error(s, "01226");
		}
	}

	static string Get(Dictionary<string, string> f, string name) => f.TryGetValue(name, out var v) ? v ?? "" : "";

	static string Line(params (string Name, string Value)[] fields) =>
		string.Join("&", fields.Select(p => p.Name + "=" + WebUtility.UrlEncode(p.Value ?? "")));

	static string Error(State s, string code) =>
		Line(("xResult", "E"), ("xStatus", "Error"), ("xError", Texts[code]), ("xErrorCode", code), ("xRefNum", s.NextRef()));

	static string Date(DateTime utc) => State.ToApi(utc).ToString("M/d/yyyy h:mm:ss tt", Us);
	static string Money(decimal amount) => amount.ToString("0.00", Inv);

	static string Validate(State s, Key key)
	{
		var info = key.Merchant.Info;
		string InfoField(string name) => (string)info[name] ?? "";
		// Currency, language, the card-verification flags and the account creation date are fixed
		// values here and are the same for every merchant, whereas a real gateway answers with the
		// merchant's own settings.
		return Line(("xResult", "A"), ("xStatus", "Approved"), ("xError", ""), ("xErrorCode", "00000"), ("xRefNum", s.NextRef()),
			("xMerchantDBA", key.Dba ?? key.Merchant.Name), ("xMerchantAddress", InfoField("address")), ("xMerchantCity", InfoField("city")),
			("xMerchantState", InfoField("state")), ("xMerchantZip", InfoField("zip")), ("xMerchantPhone", InfoField("phone")), ("xMerchantEmail", InfoField("email")),
			("xMerchantID", key.Merchant.Mid), ("xMerchantCurrency", "USD"), ("xMerchantLanguage", "en-US"),
			("xCreditSignature", "True"), ("xCreditPin", "False"), ("xCreditNoCVM", "True"), ("xDebitSignature", "False"),
			("xDebitPin", "True"), ("xDebitNoCVM", "False"), ("xBatchReportingEnabled", "True"), ("xACHEnabled", "True"),
			("xDate", Date(DateTime.UtcNow)), ("xAccountCreationDate", Date(new DateTime(2020, 1, 1))));
	}

	static string NewTransaction(State s, Key key, string command, Dictionary<string, string> f)
	{
		bool check = command.StartsWith("check"), gift = command.StartsWith("gift");
		bool noAmount = command is "cc:save" or "check:save" or "gift:balance";
		decimal amount = 0;
		if (!noAmount)
		{
			if (!decimal.TryParse(Get(f, "xAmount"), NumberStyles.Number, Inv, out amount) || amount == 0)
				return Error(s, "01203");
			if (amount < 0)
				return Error(s, "01211");
		}
		if (command == "cc:postauth" && Get(f, "xAuthCode") == "")
			return Error(s, "01029");

		string number, exp = Get(f, "xExp"), name = Get(f, "xName"), entry = "Keyed", routing = Get(f, "xRouting");
		var token = Get(f, "xToken");
		if (check && token == "")
		{
			number = Get(f, "xAccount");
			if (number == "") return Error(s, "01233");
			if (routing == "") return Error(s, "01510");
		}
		else if (token != "")
		{
			if (!s.Tokens.TryGetValue(token, out var stored)) return Error(s, "01204");
			(number, exp, entry) = (stored.Number, exp == "" ? stored.Exp : exp, "Token");
			if (name == "") name = stored.Name;
		}
		else if (Get(f, "xCardNum") != "")
			number = new string(Get(f, "xCardNum").Where(char.IsDigit).ToArray());
		else if (Get(f, "xMagstripe") != "")
		{
			(number, exp) = ReadSwipe(Get(f, "xMagstripe"));
			entry = "Swiped";
			if (number == null) return Error(s, "01479");
		}
		else
			return Error(s, "01473");

		// Only the checks in this method decline here: the routing check, the gift card balance,
		// the card number check and the expiry date. Any request that passes them is approved,
		// whereas a real gateway can also decline on the card issuer's answer.
		string decline = null;
		if (check)
			decline = routing == "" || RoutingOk(routing) ? null : "01275";
		else if (gift)
		{
			if (command != "gift:issue" && !s.Gifts.ContainsKey(number)) return Error(s, "01221");
			if (command == "gift:redeem" && s.Gifts[number] < amount) decline = "01411";
		}
		else if (!Luhn(number))
			decline = "01094";
		else if (exp == "")
			return Error(s, "01477");
		else if (Expired(exp))
			decline = "01251";

		// The AVS code is YYY, a full match, whenever xZip or xStreet is sent, and XXU otherwise.
		// The address is never compared with anything, whereas a real gateway reports the result
		// of the issuer's check of the address.
		var tx = new Tx
		{
			RefNum = s.NextRef(), KeyId = key.Id, Command = command, Name = name, Exp = exp, EntryMethod = entry,
			Masked = Mask(number),
			CardType = check || gift ? "" : CardType(number), Entered = s.NextEntered(key),
			Amount = command is "cc:credit" or "check:credit" ? -amount : amount, Requested = amount,
			Avs = Get(f, "xZip") != "" || Get(f, "xStreet") != "" ? "YYY" : "XXU"
		};
		Keep(tx, f);
		s.Txs.Add(tx);
		if (decline != null)
		{
			tx.Result = "D";
			tx.ErrorCode = decline;
			return Line(("xResult", "D"), ("xStatus", "Declined"), ("xError", Texts[decline]), ("xErrorCode", decline),
				("xRefNum", tx.RefNum), ("xMaskedCardNumber", tx.Masked), ("xCardType", tx.CardType), ("xDate", Date(tx.Entered)));
		}
		tx.Result = "A";
		if (Get(f, "xEmail") != "" && (Get(f, "xCustReceipt") is "1" || Get(f, "xCustReceipt").Equals("True", StringComparison.OrdinalIgnoreCase)))
			Receipt(s, key, Get(f, "xEmail"), Row(s, tx));
		// Apart from cc:postauth, which echoes the sent xAuthCode, the auth code is a random
		// six-digit number, whereas a real gateway passes back the code the card issuer grants.
		tx.AuthCode = command == "cc:postauth" ? Get(f, "xAuthCode") : System.Random.Shared.Next(100000, 999999).ToString(Inv);
		if (!noAmount)
			tx.Batch = s.OpenBatch(key).Id;
		if (!gift)
		{
			tx.Token = token != "" ? token : State.Random(10);
			s.Tokens[tx.Token] = (number, exp, name);
		}
		// The CVV result is Match whenever any xCVV is sent, whatever its value, whereas a real
		// gateway reports the issuer's check, which can also come back as no match.
		var answer = Approved(tx, ("xAuthAmount", Money(amount)), ("xCvvResultCode", Get(f, "xCVV") != "" ? "M" : ""),
			("xCvvResult", Get(f, "xCVV") != "" ? "Match" : ""));
		if (gift)
		{
			if (command != "gift:balance")
				s.Gifts[number] = s.Gifts.GetValueOrDefault(number) + (command == "gift:issue" ? amount : -amount);
			answer += "&" + Line(("xRemainingBalance", Money(s.Gifts[number])));
		}
		return answer;
	}

	static void Keep(Tx tx, Dictionary<string, string> f)
	{
		foreach (var field in f.Where(p => !NotKept.Contains(p.Key) && p.Value != ""))
			tx.Fields[field.Key] = field.Value;
	}

	static string Approved(Tx tx, params (string, string)[] more) =>
		Line(new[]
		{
			("xResult", "A"), ("xStatus", "Approved"), ("xError", ""), ("xErrorCode", "00000"), ("xRefNum", tx.RefNum),
			("xRefNumCurrent", tx.RefNum), ("xAuthCode", tx.AuthCode), ("xBatch", tx.Batch), ("xDate", Date(tx.Entered)),
			("xExp", tx.Exp), ("xToken", tx.Token), ("xMaskedCardNumber", tx.Masked), ("xCardType", tx.CardType),
			("xName", tx.Name), ("xInvoice", tx.Fields.GetValueOrDefault("xInvoice")), ("xCurrency", "USD"),
			("xEntryMethod", tx.EntryMethod), ("xAvsResultCode", tx.Avs), ("xAvsResult", tx.Avs == "YYY" ? "Address: Match & 5 Digit Zip: Match" : "Unavailable")
		}.Concat(more).ToArray());

	static Tx Find(State s, Key key, Dictionary<string, string> f) =>
		s.Txs.FirstOrDefault(t => t.KeyId == key.Id && t.RefNum == Get(f, "xRefNum").Trim());

	static Tx FollowUp(State s, Key key, Tx original, string command, decimal amount)
	{
		var tx = new Tx
		{
			RefNum = s.NextRef(), KeyId = key.Id, Command = command, Result = "A", Name = original.Name, Masked = original.Masked,
			CardType = original.CardType, Token = original.Token, Exp = original.Exp, Avs = original.Avs, Parent = original.RefNum,
			EntryMethod = original.EntryMethod, AuthCode = original.AuthCode, Amount = amount, Requested = Math.Abs(amount),
			Entered = s.NextEntered(key), Batch = s.OpenBatch(key).Id
		};
		foreach (var field in original.Fields)
			tx.Fields[field.Key] = field.Value;
		s.Txs.Add(tx);
		return tx;
	}

	static string Capture(State s, Key key, Dictionary<string, string> f)
	{
		var original = Find(s, key, f);
		if (original == null) return Error(s, "01100");
		if (original.Void) return Error(s, "01462");
		if (original.Command != "cc:authonly" || original.Result != "A" || original.Captured) return Error(s, "01122");
		var amount = decimal.TryParse(Get(f, "xAmount"), NumberStyles.Number, Inv, out var a) ? a : original.Amount;
		if (amount <= 0) return Error(s, "01203");
		if (amount > original.Amount) return Error(s, "01194");
		original.Captured = true;
		var tx = FollowUp(s, key, original, "cc:capture", amount);
		Keep(tx, f);
		return Approved(tx, ("xAuthAmount", Money(amount)));
	}

	static string Void(State s, Key key, Dictionary<string, string> f)
	{
		var tx = Find(s, key, f);
		if (tx == null) return Error(s, "01100");
		if (tx.Void) return Error(s, "01462");
		if (tx.Result != "A" || tx.Batch == null) return Error(s, "01122");
		if (s.Batches.Any(b => b.Id == tx.Batch && b.Closed != null)) return Error(s, "01070");
		tx.Void = true;
		var parent = s.Txs.FirstOrDefault(t => t.RefNum == tx.Parent);
		if (parent != null && tx.Command.EndsWith(":refund")) parent.Refunded -= Math.Abs(tx.Amount);
		if (parent != null && tx.Command == "cc:capture") parent.Captured = false;
		return Approved(tx);
	}

	static string Refund(State s, Key key, string command, Dictionary<string, string> f)
	{
		var original = Find(s, key, f);
		if (original == null) return Error(s, "01100");
		if (original.Void) return Error(s, "01462");
		var payment = original.Command.Split(':')[0];
		if (original.Result != "A" || !(original.Command is "cc:sale" or "cc:capture" or "cc:postauth" or "check:sale")
			|| payment != command.Split(':')[0] && command != "cc:voidrefund")
			return Error(s, "01122");
		var remaining = original.Amount - original.Refunded;
		var amount = decimal.TryParse(Get(f, "xAmount"), NumberStyles.Number, Inv, out var a) ? a : remaining;
		if (amount <= 0) return Error(s, "01203");
		if (amount > remaining) return Error(s, "01201");
		original.Refunded += amount;
		var tx = FollowUp(s, key, original, payment + ":refund", -amount);
		Keep(tx, f);
		return Approved(tx, ("xAuthAmount", Money(amount)));
	}

	static string Adjust(State s, Key key, Dictionary<string, string> f)
	{
		var tx = Find(s, key, f);
		if (tx == null) return Error(s, "01100");
		Keep(tx, f);
		return Approved(tx);
	}

	static string Settle(State s, Key key)
	{
		var batch = s.Batches.FirstOrDefault(b => b.KeyId == key.Id && b.Closed == null);
		if (batch == null) return Error(s, "01270");
		batch.Closed = s.NextEntered(key);
		return Line(("xResult", "A"), ("xStatus", "Approved"), ("xError", ""), ("xErrorCode", "00000"), ("xRefNum", s.NextRef()),
			("xBatch", batch.Id), ("xBatchAmount", Money(s.Txs.Where(t => t.Batch == batch.Id && t.Result == "A" && !t.Void && Settled.Contains(t.Command)).Sum(t => t.Amount))));
	}

	static JsonObject Row(State s, Tx t)
	{
		var row = new JsonObject();
		foreach (var field in t.Fields)
			row[field.Key] = field.Value;
		var open = t.Batch != null && s.Batches.Any(b => b.Id == t.Batch && b.Closed == null);
		var computed = new Dictionary<string, string>
		{
			["xRefNum"] = t.RefNum, ["xCommand"] = t.Command, ["xName"] = t.Name, ["xMaskedCardNumber"] = t.Masked, ["xToken"] = t.Token,
			["xAmount"] = Money(t.Void ? 0 : t.Amount), ["xRequestAmount"] = Money(t.Requested), ["xProcessingFee"] = "0.00",
			["xEnteredDate"] = Date(t.Entered), ["xResponseAuthCode"] = t.AuthCode, ["xResponseResult"] = t.Result == "A" ? "Approved" : "Declined",
			["xResponseError"] = t.ErrorCode == null ? "" : Texts[t.ErrorCode], ["xVoid"] = t.Void ? "1" : "0",
			["xVoidable"] = t.Result == "A" && !t.Void && open ? "1" : "0", ["xCardType"] = t.CardType, ["xResponseAVSCode"] = t.Avs,
			["xResponseBatch"] = t.Batch ?? "", ["xExp"] = t.Exp
		};
		foreach (var field in computed)
			row[field.Key] = field.Value ?? "";
		return row;
	}

	static bool Matches(JsonObject row, string field, string filter)
	{
		if (field.Equals("xFilterCommand", StringComparison.OrdinalIgnoreCase))
			return filter.Split(',', StringSplitOptions.RemoveEmptyEntries).Contains(((string)row["xCommand"]).Replace(':', '_'), StringComparer.OrdinalIgnoreCase);
		bool exact = filter.StartsWith("a=");
		var wanted = filter.StartsWith("a=") || filter.StartsWith("ai") ? filter[2..] : filter;
		if (field.Equals("xCardLastFour", StringComparison.OrdinalIgnoreCase))
			return ((string)row["xMaskedCardNumber"] ?? "").EndsWith(wanted);
		var value = (string)row[field] ?? "";
		if (field.Equals("xAmount", StringComparison.OrdinalIgnoreCase))
			return decimal.TryParse(wanted, NumberStyles.Number, Inv, out var w) && Math.Abs(decimal.Parse(value, Inv)) == Math.Abs(w);
		return exact ? value.Equals(wanted, StringComparison.OrdinalIgnoreCase) : value.Contains(wanted, StringComparison.OrdinalIgnoreCase);
	}

	static DateTime? ApiDate(Dictionary<string, string> f, string name) =>
		DateTime.TryParse(Get(f, name), Inv, DateTimeStyles.None, out var d) ? d : null;

	static string Report(State s, Key key, string command, Dictionary<string, string> f)
	{
		IEnumerable<Tx> found;
		if (command == "report:transaction" || command == "report:related")
		{
			var refNum = Get(f, "xRefNum").Trim();
			found = s.Txs.Where(t => t.KeyId == key.Id && (command == "report:transaction" ? t.RefNum == refNum : t.Parent == refNum));
			if (command == "report:transaction" && !found.Any()) return Error(s, "01100");
		}
		else
		{
			DateTime? begin = ApiDate(f, "xBeginDate"), end = ApiDate(f, "xEndDate");
			found = s.Txs.Where(t => t.KeyId == key.Id
				&& (begin == null || State.ToApi(t.Entered) >= begin) && (end == null || State.ToApi(t.Entered) <= end)
				&& (command != "report:approved" || t.Result == "A") && (command != "report:declined" || t.Result == "D"));
		}
		var rows = found.Select(t => Row(s, t)).ToList();
		foreach (var filter in f.Where(p => !NotFilters.Contains(p.Key) && p.Value != "").ToList())
			rows = rows.Where(r => Matches(r, filter.Key, filter.Value)).ToList();
		if (!Get(f, "xGetNewest").Equals("False", StringComparison.OrdinalIgnoreCase) && command != "report:transactions")
			rows.Reverse();
		var max = int.TryParse(Get(f, "xMaxRecords"), out var m) && m > 0 ? Math.Min(m, ReportMax) : ReportMax;
		rows = rows.Take(max).ToList();

		var fields = Get(f, "xFields").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		var data = new JsonArray();
		foreach (var row in rows)
		{
			if (fields.Length == 0)
			{
				data.Add(row);
				continue;
			}
			var shown = new JsonObject { ["xVoid"] = row["xVoid"]?.DeepClone(), ["xVoidable"] = row["xVoidable"]?.DeepClone() };
			foreach (var field in fields)
				shown[field] = row[field]?.DeepClone() ?? "";
			data.Add(shown);
		}
		if (command == "report:transaction" && Get(f, "xEmail") != "" && Get(f, "xCustReceipt") == "1")
			Receipt(s, key, Get(f, "xEmail"), rows[0]);
		return Line(("xResult", "S"), ("xStatus", "Success"), ("xError", ""), ("xRefNum", s.NextRef()),
			("xReportingMaxTransactions", max.ToString(Inv)), ("xRecordsReturned", rows.Count.ToString(Inv)), ("xReportData", data.ToJsonString()));
	}

	static void Receipt(State s, Key key, string email, JsonObject t) =>
		s.AddMail(email, "Receipt from " + (key.Dba ?? key.Merchant.Name),
			$"Ref {t["xRefNum"]}: {t["xCommand"]} {t["xAmount"]} {t["xResponseResult"]} {t["xMaskedCardNumber"]} {t["xEnteredDate"]}");

	static string BatchReport(State s, Key key, Dictionary<string, string> f)
	{
		DateTime? begin = ApiDate(f, "xBeginDate"), end = ApiDate(f, "xEndDate");
		var wanted = Get(f, "xBatch").Trim();
		var data = new JsonArray();
		foreach (var batch in s.Batches.Where(b => b.KeyId == key.Id && b.Closed != null && (wanted == "" || b.Id == wanted)
			&& (begin == null || State.ToApi(b.Closed.Value) >= begin) && (end == null || State.ToApi(b.Closed.Value) <= end)))
		{
			var closed = State.ToApi(batch.Closed.Value);
			var row = new JsonObject { ["xBatch"] = batch.Id, ["xBatchDate"] = closed.ToString("MM/dd/yyyy", Inv), ["xBatchTime"] = closed.ToString("HH:mm:ss", Inv) };
			var txs = s.Txs.Where(t => t.Batch == batch.Id && t.Result == "A" && !t.Void && Settled.Contains(t.Command)).ToList();
			void Add(string prefix, IEnumerable<Tx> list)
			{
				row["x" + prefix + "SaleCount"] = list.Count(t => t.Amount > 0);
				row["x" + prefix + "SaleAmount"] = list.Where(t => t.Amount > 0).Sum(t => t.Amount);
				row["x" + prefix + "CreditCount"] = list.Count(t => t.Amount < 0);
				row["x" + prefix + "CreditAmount"] = -list.Where(t => t.Amount < 0).Sum(t => t.Amount);
			}
			Add("", txs);
			row["xTotalCount"] = txs.Count;
			row["xTotalAmount"] = txs.Sum(t => t.Amount);
			foreach (var (prefix, type) in new[] { ("Visa", "Visa"), ("MC", "MasterCard"), ("Amex", "Amex"), ("Discover", "Discover") })
				Add(prefix, txs.Where(t => t.CardType == type));
			data.Add(row);
		}
		return Line(("xResult", "S"), ("xStatus", "Success"), ("xError", ""), ("xRefNum", s.NextRef()), ("xReportingMaxTransactions", ReportMax.ToString(Inv)),
			("xRecordsReturned", data.Count.ToString(Inv)), ("xAdditionalData", ""), ("xReportData", data.ToJsonString()));
	}

	static bool Luhn(string number)
	{
		if (number.Length < 13 || number.Length > 19 || !number.All(char.IsDigit)) return false;
		var sum = 0;
		for (var i = 0; i < number.Length; i++)
		{
			var d = number[number.Length - 1 - i] - '0';
			sum += i % 2 == 1 ? (d * 2 > 9 ? d * 2 - 9 : d * 2) : d;
		}
		return sum % 10 == 0;
	}

	static bool RoutingOk(string routing)
	{
		if (routing.Length != 9 || !routing.All(char.IsDigit)) return false;
		int d(int i) => routing[i] - '0';
		return (3 * (d(0) + d(3) + d(6)) + 7 * (d(1) + d(4) + d(7)) + d(2) + d(5) + d(8)) % 10 == 0;
	}

	static bool Expired(string exp)
	{
		if (exp.Length != 4 || !int.TryParse(exp[..2], out var month) || !int.TryParse(exp[2..], out var year) || month < 1 || month > 12)
			return true;
		return new DateTime(2000 + year, month, 1).AddMonths(1) <= State.ToApi(DateTime.UtcNow);
	}

	public static string Mask(string number) => new string('x', Math.Max(0, number.Length - 4)) + number[Math.Max(0, number.Length - 4)..];

	public static string CardType(string n)
	{
		if (n.Length < 4) return "Unknown";
		int p(int len) => int.Parse(n[..len], Inv);
		if (n.StartsWith('4')) return "Visa";
		if (p(2) is >= 51 and <= 55 || p(4) is >= 2221 and <= 2720) return "MasterCard";
		if (p(2) is 34 or 37) return "Amex";
		if (n.StartsWith("6011") || n.StartsWith("65") || p(3) is >= 644 and <= 649) return "Discover";
		if (p(2) == 35) return "JCB";
		if (p(2) is 36 or 38 || p(3) is >= 300 and <= 305) return "Diners";
		return "Unknown";
	}

	/// <summary>Reads the card number and expiry (MMyy) from plain track 1, track 2 or EMV TLV data.</summary>
	static (string Number, string Exp) ReadSwipe(string data)
	{
		var track = Regex.Match(data, @"%?B(\d{12,19})\^[^^]*\^(\d{2})(\d{2})");
		if (!track.Success) track = Regex.Match(data, @";?(\d{12,19})[=D](\d{2})(\d{2})");
		if (track.Success) return (track.Groups[1].Value, track.Groups[3].Value + track.Groups[2].Value);
		var pan = Regex.Match(data, @"5A(0[6-9A])");
		var exp = Regex.Match(data, @"5F2403(\d{2})(\d{2})\d{2}");
		var length = pan.Success ? Convert.ToInt32(pan.Groups[1].Value, 16) * 2 : 0;
		return pan.Success && exp.Success && data.Length >= pan.Index + 4 + length
			? (data.Substring(pan.Index + 4, length).TrimEnd('F'), exp.Groups[2].Value + exp.Groups[1].Value) : (null, null);
	}
}
