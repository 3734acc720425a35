// Stand-in for the JSON services BelviLix calls (see Program.cs): the SSO key list, the recurring API
// (merchant, customers, payment methods, schedules; header Authorization = gateway key), the settings
// store (LoadRecord/UpdateRecord with revisions), payment-site forms, key settings, e-mail send and text-message send.
using System.Globalization;
using System.Text.Json.Nodes;

namespace BelviLix.Server;

public static class Api
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	static readonly StringComparer NoCase = StringComparer.OrdinalIgnoreCase;
	// Request members that are not kept with a record. A schedule's status changes only through
	// EnableSchedule, DisableSchedule and DeleteSchedule: an update keeps the one it has.
	static readonly HashSet<string> NotKept = new HashSet<string>(NoCase) { "SoftwareName", "SoftwareVersion", "SetAsDefault", "Result", "Error", "RefNum", "Revision", "CreatedDate", "IsDeleted", "BasicScheduleData", "IsActive" };

	public static JsonObject Obj() => new JsonObject(new JsonNodeOptions { PropertyNameCaseInsensitive = true });
	static IResult Json(JsonNode node, int status = 200) => Results.Text(node.ToJsonString(), "application/json", statusCode: status);
	static string Str(JsonNode o, string name) => o?[name] is JsonValue v ? v.ToString() : null;
	static int? Int(JsonNode n) => n is JsonValue v && (v.TryGetValue<int>(out var i) || int.TryParse(v.ToString(), out i)) ? i : null;
	static bool? Bool(JsonNode n) => n is JsonValue v && (v.TryGetValue<bool>(out var b) || bool.TryParse(v.ToString(), out b)) ? b : null;
	static string Now() => DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", Inv);

	static IResult Ok(State s, JsonObject answer = null)
	{
		answer ??= Obj();
		answer["Result"] = "S";
		answer["Error"] = "";
		answer["RefNum"] = s.NextRef();
		return Json(answer);
	}

	static IResult Fail(State s, string error, int status = 200) =>
		Json(new JsonObject { ["Result"] = "E", ["Error"] = error, ["RefNum"] = s.NextRef() }, status);

	public static IResult KeyList(State s, string idToken)
	{
		var user = Cognito.UserFromToken(s, idToken);
		if (user == null)
			return Json(new JsonObject { ["xResult"] = "E", ["xError"] = "Unauthorized" }, 401);
		var items = new JsonArray();
		foreach (var key in s.Keys.Values.Where(k => k.Dba != null && !k.Inactive && k.Merchant.Users.Contains(user.Email, NoCase)))
			items.Add(new JsonObject
			{
				["dba"] = key.Dba, ["dba_alias"] = key.DbaAlias, ["key"] = key.Id, ["role"] = key.Role,
				["sortorder"] = key.SortOrder, ["revision"] = "1", ["mid"] = key.Merchant.Mid
			});
		return Json(new JsonObject { ["xResult"] = "S", ["xStatus"] = "Success", ["xError"] = "", ["xRefNum"] = s.NextRef(), ["xAssemblyVersion"] = "1.0", ["xResultData"] = items });
	}

	public static IResult Recurring(State s, string action, string gatewayKey, JsonObject body)
	{
		var key = s.ActiveKey(gatewayKey);
		if (key == null)
			return Fail(s, "Unauthorized", 401);
		var merchant = key.Merchant;
		Item customer;
		switch (action)
		{
			case "DescribeMerchant":
				return Ok(s, (JsonObject)merchant.Settings.DeepClone());
			case "UpdateMerchant":
				if (Int(body["Revision"]) != Int(merchant.Settings["Revision"]))
					return Fail(s, "Invalid: Revision");
				foreach (var name in new[] { "ScheduleReportSettings", "MaxRetriesReachedNotification" })
					if (body[name] is JsonObject part)
						merchant.Settings[name] = Bools(part);
				merchant.Settings["Revision"] = Int(merchant.Settings["Revision"]) + 1;
				return Ok(s);

			case "CreateCustomer":
				return Ok(s, new JsonObject { ["CustomerId"] = (string)Create(s, s.Customers, merchant, "CustomerId", "c", body).Data["CustomerId"] });
			case "GetCustomer":
				customer = Find(s.Customers, merchant, "CustomerId", body);
				return customer == null ? Fail(s, "Invalid: CustomerId") : Ok(s, WithSchedules(s, customer.Data));
			case "ListCustomers":
				return List(s, s.Customers, merchant, body, "Customers", c => WithSchedules(s, c));
			case "UpdateCustomer":
			case "UpdatePaymentMethod":
			case "UpdateSchedule":
				var (list, idName) = action == "UpdateCustomer" ? (s.Customers, "CustomerId") : action == "UpdateSchedule" ? (s.Schedules, "ScheduleId") : (s.Methods, "PaymentMethodId");
				var item = Find(list, merchant, idName, body);
				if (item == null)
					return Fail(s, "Invalid: " + idName);
				if (Int(body["Revision"]) is int revision && revision != 0 && revision != Int(item.Data["Revision"]))
					return Fail(s, "Invalid: Revision");
				Merge(item.Data, body, idName);
				item.Data["Revision"] = Int(item.Data["Revision"]) + 1;
				if (action == "UpdateSchedule")
					item.Data["NextScheduledRunTime"] = NextRun(item.Data);
				// The method is the stored card: its new expiry is the one the next charge with its token uses.
				if (action == "UpdatePaymentMethod" && Str(body, "Exp") is string exp && s.Tokens.TryGetValue(Str(item.Data, "Token") ?? "", out var held))
					s.Tokens[Str(item.Data, "Token")] = (held.Number, exp, held.Name);
				customer = action == "UpdatePaymentMethod" && Bool(body["SetAsDefault"]) == true ? Find(s.Customers, merchant, "CustomerId", item.Data) : null;
				if (customer != null)
					customer.Data["DefaultPaymentMethodId"] = (string)item.Data["PaymentMethodId"];
				return Ok(s, action == "UpdatePaymentMethod" ? new JsonObject { ["PaymentMethodId"] = (string)item.Data["PaymentMethodId"] } : null);
			case "DeleteCustomer":
			case "DeletePaymentMethod":
			case "DeleteSchedule":
				(list, idName) = action == "DeleteCustomer" ? (s.Customers, "CustomerId") : action == "DeleteSchedule" ? (s.Schedules, "ScheduleId") : (s.Methods, "PaymentMethodId");
				item = Find(list, merchant, idName, body);
				if (item == null)
					return Fail(s, "Invalid: " + idName);
				item.Data["IsDeleted"] = true;
				if (action == "DeleteSchedule")
					item.Data["IsActive"] = false;
				customer = action == "DeletePaymentMethod" ? Find(s.Customers, merchant, "CustomerId", item.Data) : null;
				if (customer != null && Str(customer.Data, "DefaultPaymentMethodId") == Str(item.Data, "PaymentMethodId"))
					customer.Data["DefaultPaymentMethodId"] = s.Methods.LastOrDefault(p => p.Merchant == merchant && Bool(p.Data["IsDeleted"]) != true
						&& Str(p.Data, "CustomerId") == Str(customer.Data, "CustomerId"))?.Data["PaymentMethodId"]?.DeepClone();
				return Ok(s);

			case "CreatePaymentMethod":
				customer = Find(s.Customers, merchant, "CustomerId", body);
				if (customer == null)
					return Fail(s, "Invalid: CustomerId");
				if (string.IsNullOrWhiteSpace(Str(body, "Token")))
					return Fail(s, "Invalid: Token");
				var method = Create(s, s.Methods, merchant, "PaymentMethodId", "pm", body).Data;
				method["TokenType"] = Str(method, "TokenType") ?? "CC";
				if (s.Tokens.TryGetValue(Str(body, "Token"), out var card))
				{
					method["MaskedNumber"] = Gateway.Mask(card.Number);
					method["CardType"] = (string)method["TokenType"] == "CC" ? Gateway.CardType(card.Number) : "";
					method["Issuer"] = (string)method["CardType"];
					method["Exp"] = Str(method, "Exp") ?? card.Exp;
					method["Name"] = Str(method, "Name") ?? card.Name;
				}
				if (Bool(body["SetAsDefault"]) == true || string.IsNullOrEmpty(Str(customer.Data, "DefaultPaymentMethodId")))
					customer.Data["DefaultPaymentMethodId"] = (string)method["PaymentMethodId"];
				return Ok(s, new JsonObject { ["PaymentMethodId"] = (string)method["PaymentMethodId"] });
			case "ListPaymentMethods":
				return List(s, s.Methods, merchant, body, "PaymentMethods");

			case "CreateSchedule":
				customer = Find(s.Customers, merchant, "CustomerId", body);
				if (customer == null)
					return Fail(s, "Invalid: CustomerId");
				if (!(decimal.TryParse(Str(body, "Amount"), NumberStyles.Number, Inv, out var amount) && amount > 0))
					return Fail(s, "Invalid: Amount");
				if (string.IsNullOrEmpty(Str(body, "IntervalType")) || !DateTime.TryParseExact(Str(body, "StartDate"), "yyyy-MM-dd", Inv, DateTimeStyles.None, out _))
					return Fail(s, "Invalid: Schedule");
				var schedule = Create(s, s.Schedules, merchant, "ScheduleId", "s", body).Data;
				foreach (var name in new[] { "CustomerNumber", "Email", "BillFirstName", "BillMiddleName", "BillLastName", "BillCompany" })
					schedule[name] = customer.Data[name]?.DeepClone();
				schedule["PaymentMethodId"] = customer.Data["DefaultPaymentMethodId"]?.DeepClone();
				schedule["IsActive"] = true;
				schedule["PaymentsProcessed"] = 0;
				schedule["NextScheduledRunTime"] = NextRun(schedule);
				return Ok(s, new JsonObject { ["ScheduleId"] = (string)schedule["ScheduleId"], ["CustomerId"] = Str(schedule, "CustomerId"), ["PaymentMethodeId"] = Str(schedule, "PaymentMethodId") });
			case "ListSchedules":
				return List(s, s.Schedules, merchant, body, "Schedules");
			case "EnableSchedule":
			case "DisableSchedule":
				item = Find(s.Schedules, merchant, "ScheduleId", body);
				if (item == null)
					return Fail(s, "Invalid: ScheduleId");
				item.Data["IsActive"] = action == "EnableSchedule";
				return Ok(s);
			case "GetUpcomingPaymentDates":
				item = Find(s.Schedules, merchant, "ScheduleId", body);
				if (item == null)
					return Fail(s, "Invalid: ScheduleId");
				var dates = new JsonArray(Dates(item.Data, Int(body["NumberOfPayments"]) ?? 12).Select(d => (JsonNode)d.ToString("yyyy-MM-dd", Inv)).ToArray());
				return Ok(s, new JsonObject { ["UpcomingPaymentDates"] = dates });
			default:
				return Results.NotFound();
		}
	}

	static Item Create(State s, List<Item> list, Merchant merchant, string idName, string prefix, JsonObject body)
	{
		var data = Obj();
		Merge(data, body, idName);
		data[idName] = s.NextId(prefix);
		data["Revision"] = 1;
		data["CreatedDate"] = Now();
		data["IsDeleted"] = false;
		var item = new Item { Merchant = merchant, Data = data };
		list.Add(item);
		return item;
	}

	static void Merge(JsonObject target, JsonObject source, string idName)
	{
		foreach (var member in source.Where(p => p.Value != null && !NotKept.Contains(p.Key) && !NoCase.Equals(p.Key, idName)).ToList())
			target[member.Key] = member.Value.DeepClone();
	}

	static Item Find(List<Item> list, Merchant merchant, string idName, JsonObject body) =>
		list.FirstOrDefault(i => i.Merchant == merchant && Bool(i.Data["IsDeleted"]) != true && Str(i.Data, idName) == Str(body, idName));

	static IResult List(State s, List<Item> list, Merchant merchant, JsonObject body, string name, Func<JsonObject, JsonObject> shape = null)
	{
		var filters = body["Filters"] as JsonObject;
		var rows = list.Where(i => i.Merchant == merchant && Matches(i.Data, filters)).Select(i => i.Data).ToList();
		if (!NoCase.Equals(Str(body, "SortOrder"), "Ascending"))
			rows.Reverse();
		var offset = int.TryParse(Str(body, "NextToken"), out var o) ? o : 0;
		var page = rows.Skip(offset).Take(Int(body["PageSize"]) is int size && size > 0 ? size : int.MaxValue).ToList();
		var items = new JsonArray(page.Select(r => (JsonNode)(shape?.Invoke(r) ?? r.DeepClone())).ToArray());
		return Ok(s, new JsonObject { [name] = items, ["NextToken"] = offset + page.Count < rows.Count ? (offset + page.Count).ToString(Inv) : null });
	}

	/// <summary>Ids and numbers must be equal, other text must be contained (case ignored);
	/// deleted records show only when the filter asks for them.</summary>
	static bool Matches(JsonObject data, JsonObject filters)
	{
		if ((Bool(data["IsDeleted"]) ?? false) != (Bool(filters?["IsDeleted"]) ?? false))
			return false;
		foreach (var (name, node) in filters ?? Obj())
		{
			var wanted = node is JsonValue ? node.ToString() : "";
			if (wanted == "" || NoCase.Equals(name, "IsDeleted"))
				continue;
			var value = NoCase.Equals(name, "BillName") ? $"{Str(data, "BillFirstName")} {Str(data, "BillLastName")}"
				: Str(data, NoCase.Equals(name, "Active") ? "IsActive" : name) ?? "";
			var equal = decimal.TryParse(wanted, NumberStyles.Number, Inv, out var w) && decimal.TryParse(value, NumberStyles.Number, Inv, out var v)
				? w == v : value.Equals(wanted, StringComparison.OrdinalIgnoreCase);
			if (!(equal || !name.EndsWith("Id") && node.GetValueKind() == System.Text.Json.JsonValueKind.String && value.Contains(wanted, StringComparison.OrdinalIgnoreCase)))
				return false;
		}
		return true;
	}

	static JsonObject WithSchedules(State s, JsonObject customer)
	{
		var copy = (JsonObject)customer.DeepClone();
		copy["BasicScheduleData"] = new JsonArray(s.Schedules
			.Where(i => Str(i.Data, "CustomerId") == Str(customer, "CustomerId") && Bool(i.Data["IsDeleted"]) != true)
			.Select(i => (JsonNode)new JsonObject
			{
				["IsActive"] = i.Data["IsActive"]?.DeepClone(), ["ScheduleId"] = Str(i.Data, "ScheduleId"), ["ScheduleName"] = Str(i.Data, "ScheduleName"),
				["IntervalType"] = Str(i.Data, "IntervalType"), ["IntervalCount"] = Int(i.Data["IntervalCount"]) ?? 1, ["Amount"] = i.Data["Amount"]?.DeepClone(),
				["PaymentsProcessed"] = Int(i.Data["PaymentsProcessed"]) ?? 0, ["NextRunTime"] = i.Data["NextScheduledRunTime"]?.DeepClone(),
				["EndDate"] = Str(i.Data, "EndDate"), ["CalendarCulture"] = Str(i.Data, "CalendarCulture")
			}).ToArray());
		return copy;
	}

	static string NextRun(JsonObject schedule) =>
		(Dates(schedule, 1).Cast<DateTime?>().FirstOrDefault() ?? DateTime.MinValue).ToString("yyyy-MM-ddTHH:mm:ss", Inv);

	/// <summary>The schedule's next payment dates from today on: every IntervalCount days, weeks,
	/// months or years from StartDate, up to EndDate and TotalPayments.</summary>
	static List<DateTime> Dates(JsonObject schedule, int count)
	{
		var dates = new List<DateTime>();
		if (!DateTime.TryParseExact(Str(schedule, "StartDate"), "yyyy-MM-dd", Inv, DateTimeStyles.None, out var start))
			return dates;
		DateTime? end = DateTime.TryParseExact(Str(schedule, "EndDate"), "yyyy-MM-dd", Inv, DateTimeStyles.None, out var e) ? e : null;
		var step = Math.Max(1, Int(schedule["IntervalCount"]) ?? 1);
		var left = Int(schedule["TotalPayments"]) - (Int(schedule["PaymentsProcessed"]) ?? 0);
		for (var n = 0; dates.Count < count && (left == null || dates.Count < left) && n < 100000; n++)
		{
			var next = (Str(schedule, "IntervalType") ?? "").ToLowerInvariant() switch
			{
				"day" => start.AddDays(step * n), "week" => start.AddDays(7 * step * n), "year" => start.AddYears(step * n), _ => start.AddMonths(step * n)
			};
			if (end != null && next > end)
				break;
			if (next >= DateTime.UtcNow.Date)
				dates.Add(next);
		}
		return dates;
	}

	static JsonObject Bools(JsonObject part)
	{
		var copy = (JsonObject)part.DeepClone();
		foreach (var (name, value) in copy.ToList())
			if (value is JsonValue v && v.GetValueKind() == System.Text.Json.JsonValueKind.String && bool.TryParse(v.ToString(), out var b))
				copy[name] = b;
		return copy;
	}

	/// <summary>Settings store: one record (Revision, Data) per table and primary key; an update must
	/// carry the record's current revision (0 for a new record) and raises it by one.</summary>
	public static IResult Record(State s, string action, JsonObject body)
	{
		var id = Str(body, "TableName") + "/" + Str(body, "PrimaryKey");
		s.Records.TryGetValue(id, out var record);
		if (action == "LoadRecord")
			return record == null ? Json(new JsonObject { ["Result"] = "E", ["Error"] = "Item does not exist", ["RefNum"] = s.NextRef() })
				: Ok(s, (JsonObject)record.DeepClone());
		if (action != "UpdateRecord")
			return Results.NotFound();
		var revision = record == null ? 0 : Int(record["Revision"]) ?? 0;
		if ((Int(body["Revision"]) ?? 0) != revision)
			return Json(new JsonObject { ["Result"] = "E", ["Error"] = "Invalid: Revision", ["RefNum"] = s.NextRef() });
		record ??= s.Records[id] = new JsonObject { ["Data"] = Obj() };
		var data = record["Data"].AsObject();
		foreach (var name in (body["AttributesToRemove"] as JsonArray ?? new JsonArray()).Select(n => n?.ToString()))
			data.Remove(name);
		foreach (var (name, value) in body["Data"] as JsonObject ?? Obj())
			data[name] = value?.DeepClone();
		record["Revision"] = revision + 1;
		var answer = (JsonObject)record.DeepClone();
		answer["NewRevision"] = revision + 1;
		return Ok(s, answer);
	}

	public static IResult Forms(State s, string idToken, JsonObject body)
	{
		var user = Cognito.UserFromToken(s, idToken);
		if (user == null)
			return Results.Text("Unauthorized", "text/plain", statusCode: 401);
		var key = s.ActiveKey(Str(body, "ssoKey"));
		if (key == null || !key.Merchant.Users.Contains(user.Email, NoCase))
			return Fail(s, "Invalid: ssoKey", 400);
		return Json(key.Merchant.Forms.DeepClone());
	}

	/// <summary>Key settings: the merchant's keys (API keys and users' SSO keys) by admin key.</summary>
	public static IResult KeySettings(State s, string action, JsonObject body)
	{
		JsonObject Answer(string error = null) => new JsonObject { ["result"] = error == null ? "Success" : "Error", ["errormessage"] = error ?? "", ["refnum"] = s.NextRef() };
		if (action == "load")
		{
			var found = s.Keys.GetValueOrDefault(Str(body, "key") ?? "");
			var answer = Answer(found == null ? "Key not found" : null);
			answer["Data"] = found?.Details.DeepClone();
			return Json(answer);
		}
		var admin = s.ActiveKey(Str(body, "adminKey"));
		if (admin == null)
			return Json(Answer("Invalid admin key"));
		var merchant = admin.Merchant;
		var data = body["data"] as JsonObject ?? Obj();
		switch (action)
		{
			case "listkeys":
				var types = (body["filtervalue"] as JsonArray)?.Select(v => v?.ToString()).ToList();
				var keys = new JsonObject();
				foreach (var k in s.Keys.Values.Where(k => k.Merchant == merchant && !k.Inactive && (types == null || types.Contains(Str(k.Details, "KeyType"), NoCase))))
					keys[k.Id] = new JsonObject
					{
						["Role"] = Str(k.Details, "Role"), ["KeyType"] = Str(k.Details, "KeyType"), ["KeyDescription"] = Str(k.Details, "KeyDescription"),
						["IsMasterKey"] = Bool(k.Details["IsMasterKey"]) ?? false
					};
				var list = Answer();
				list["data"] = keys;
				return Json(list);
			case "createkey":
				var type = Str(data, "keytype") ?? "standard";
				var email = Str(body, "email");
				if (type == "sso" && string.IsNullOrWhiteSpace(email))
					return Json(Answer("Email required"));
				if (type == "sso" && merchant.Users.Contains(email, NoCase))
					return Json(Answer("User already exists"));
				if (type == "sso")
					merchant.Users.Add(email);
				var key = s.AddKey(merchant, (type == "sso" ? "sso_" : "") + State.Random(16), type, Str(data, "role") ?? "standard", type == "sso" ? email : Str(data, "keyDescription"), false);
				key.Details["WhiteList_ServerIPs"] = Str(data, "WhiteList_ServerIPs") ?? "";
				var created = Answer();
				created["key"] = key.Id;
				return Json(created);
			case "save":
				var saved = s.Keys.GetValueOrDefault(Str(data, "Key2") ?? "");
				if (saved == null || saved.Merchant != merchant)
					return Json(Answer("Key not found"));
				if (Int(data["DDB_Revision"]) is int revision && revision != 0 && revision != Int(saved.Details["DDB_Revision"]))
					return Json(Answer("Invalid: Revision"));
				foreach (var (name, value) in data.Where(p => p.Value != null && !(p.Key is "Key2" or "DDB_Revision" or "Index1" or "IsMasterKey")).ToList())
					saved.Details[name] = value.DeepClone();
				saved.Details["DDB_Revision"] = Int(saved.Details["DDB_Revision"]) + 1;
				saved.Details["DDB_ModifiedDate"] = DateTime.UtcNow.ToString("s", Inv);
				saved.Role = Str(saved.Details, "Role");
				if (saved.Inactive && Str(saved.Details, "KeyType") == "sso")
					merchant.Users.RemoveAll(u => NoCase.Equals(u, Str(saved.Details, "KeyDescription")));
				return Json(Answer());
			default:
				return Results.NotFound();
		}
	}

	/// <summary>E-mail send: the mail is kept in the sent-mail list (GET mail).</summary>
	public static IResult Email(State s, JsonObject body)
	{
		var template = body["template_params"] as JsonObject ?? Obj();
		var to = template["toEmail"] is JsonArray all ? string.Join(",", all.Select(a => a?.ToString())) : Str(template, "toEmail");
		s.AddMail(to, Str(template, "subject") ?? Str(body, "template_id"), Str(template, "content") ?? Str(template, "note") ?? template.ToJsonString());
		return Results.Text("OK", "text/plain");
	}

	/// <summary>Text-message send: a number of 10 to 15 digits (spaces, dashes, dots and brackets
	/// aside) is required; the message (its template and the values for it) is kept in the sent list
	/// (GET sms).</summary>
	public static IResult Sms(State s, JsonObject body)
	{
		var to = Str(body, "to");
		if (string.IsNullOrWhiteSpace(to))
			return Json(new JsonObject { ["Status"] = "Error", ["Error"] = "[To] is required" }, 400);
		var digits = System.Text.RegularExpressions.Regex.Replace(to, @"[\s\-.()]", "");
		if (!System.Text.RegularExpressions.Regex.IsMatch(digits, @"^\+?[0-9]{10,15}$"))
			return Json(new JsonObject { ["Status"] = "Error", ["Error"] = "[To] is not a valid phone number" }, 400);
		s.Sms.Add(new JsonObject { ["to"] = digits, ["template"] = Str(body, "templateName"), ["variables"] = body["variables"]?.DeepClone() });
		return Json(new JsonObject { ["Status"] = "Success", ["RefNum"] = s.NextRef() });
	}
}
