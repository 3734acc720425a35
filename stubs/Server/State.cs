// Stand-in for the servers BelviLix calls (see Program.cs): everything they hold, kept in memory
// and seeded at start from seed.json beside this file.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace BelviLix.Server;

public class User
{
	public string Email, Password, Sub, Mfa, TotpSecret, PendingTotpSecret, Code;
	public bool Confirmed;
	public JsonObject Attributes = new JsonObject();
}

public class Merchant
{
	public string Name, Mid;
	public List<string> Users = new List<string>();
	public JsonObject Info = new JsonObject();
	public JsonObject Settings = new JsonObject();
	public JsonArray Forms = new JsonArray();
}

/// <summary>A gateway key. Details holds the key-settings record (KeyType, Role, KeyDescription,
/// IsMasterKey, Inactive, ...); keys with a Dba are the accounts the SSO list shows.</summary>
public class Key
{
	public string Id, Dba, DbaAlias, SortOrder, Role;
	public Merchant Merchant;
	public JsonObject Details = new JsonObject();
	public bool Inactive => Details["Inactive"]?.GetValue<bool>() ?? false;
}

public class Tx
{
	public string RefNum, KeyId, Command, Result, ErrorCode, Name, Masked, CardType, Token, Exp, Batch, AuthCode, Avs, Parent, EntryMethod;
	public decimal Amount, Requested, Refunded;
	public bool Void, Captured;
	public DateTime Entered;
	public Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
}

public class Batch
{
	public string Id, KeyId;
	public DateTime? Closed;
}

/// <summary>A recurring-API record (customer, schedule, payment method) of one merchant.</summary>
public class Item
{
	public Merchant Merchant;
	public JsonObject Data;
}

public class State
{
	public readonly object Lock = new object();
	public readonly List<User> Users = new List<User>();
	public readonly List<Merchant> Merchants = new List<Merchant>();
	public readonly Dictionary<string, Key> Keys = new Dictionary<string, Key>();
	public readonly List<Tx> Txs = new List<Tx>();
	public readonly List<Batch> Batches = new List<Batch>();
	public readonly Dictionary<string, (string Number, string Exp, string Name)> Tokens = new Dictionary<string, (string, string, string)>();
	public readonly Dictionary<string, decimal> Gifts = new Dictionary<string, decimal>();
	public readonly List<Item> Customers = new List<Item>(), Schedules = new List<Item>(), Methods = new List<Item>();
	public readonly Dictionary<string, JsonObject> Records = new Dictionary<string, JsonObject>();
	public readonly JsonArray Mail = new JsonArray();
	public readonly JsonArray Sms = new JsonArray();
	public readonly Dictionary<string, (User User, string Origin)> RefreshTokens = new Dictionary<string, (User, string)>();
	public readonly Dictionary<string, (User User, string Challenge, string Code)> Sessions = new Dictionary<string, (User, string, string)>();
	static readonly TimeZoneInfo ApiZone = FindZone("America/New_York");
	long nextRef = 1000000000, nextId = 1000;
	readonly Dictionary<string, DateTime> lastEntered = new Dictionary<string, DateTime>();

	public string NextRef() => (++nextRef).ToString(CultureInfo.InvariantCulture);
	public string NextId(string prefix) => prefix + (++nextId).ToString(CultureInfo.InvariantCulture);
	public static string Random(int bytes) => Convert.ToHexString(RandomNumberGenerator.GetBytes(bytes)).ToLowerInvariant();

	/// <summary>A key's entry times rise by at least a second, so its "newest first" is a strict order; other keys'
	/// entries don't push them ahead of the clock.</summary>
	public DateTime NextEntered(Key key)
	{
		var now = DateTime.UtcNow;
		now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
		lastEntered.TryGetValue(key.Id, out var last);
		return lastEntered[key.Id] = now > last ? now : last.AddSeconds(1);
	}

	/// <summary>The gateway reports and takes times in the API time zone (America/New_York).</summary>
	public static DateTime ToApi(DateTime utc) => TimeZoneInfo.ConvertTimeFromUtc(utc, ApiZone);

	static TimeZoneInfo FindZone(string id)
	{
		try { return TimeZoneInfo.FindSystemTimeZoneById(id); }
		catch (Exception) { return TimeZoneInfo.Utc; }
	}

	public Key ActiveKey(string id) => id != null && Keys.TryGetValue(id.Trim(), out var key) && !key.Inactive ? key : null;
	public User FindUser(string email) => Users.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

	public Batch OpenBatch(Key key)
	{
		var batch = Batches.FirstOrDefault(b => b.KeyId == key.Id && b.Closed == null);
		if (batch == null)
		{
			batch = new Batch { Id = NextId(""), KeyId = key.Id };
			Batches.Add(batch);
		}
		return batch;
	}

	public void AddMail(string to, string subject, string body, string code = null) =>
		Mail.Add(new JsonObject { ["to"] = to, ["subject"] = subject, ["body"] = body, ["code"] = code });

	public Key AddKey(Merchant merchant, string id, string type, string role, string description, bool master)
	{
		var key = new Key { Id = id, Merchant = merchant, Role = role };
		key.Details = new JsonObject
		{
			["Key2"] = id, ["Index1"] = int.TryParse(merchant.Mid, out var mid) ? mid : 0, ["KeyType"] = type, ["Role"] = role,
			["KeyDescription"] = description, ["IsMasterKey"] = master, ["Inactive"] = false, ["DDB_Revision"] = 1,
			["DDB_ModifiedDate"] = DateTime.UtcNow.ToString("s"), ["WhiteList_ServerIPs"] = ""
		};
		Keys[id] = key;
		return key;
	}

	public static State Load(string path)
	{
		var state = new State();
		var seed = JsonNode.Parse(File.ReadAllText(path));
		foreach (var u in seed["users"].AsArray())
		{
			var user = new User
			{
				Email = (string)u["email"], Password = (string)u["password"], Sub = Guid.NewGuid().ToString(),
				Confirmed = (bool?)u["confirmed"] ?? true, Mfa = (string)u["mfa"]
			};
			user.Attributes = u["attributes"]?.DeepClone().AsObject() ?? new JsonObject();
			user.Attributes["email"] = user.Email;
			user.Attributes["sub"] = user.Sub;
			state.Users.Add(user);
		}
		foreach (var m in seed["merchants"].AsArray())
		{
			var merchant = new Merchant { Name = (string)m["name"], Mid = (string)m["mid"], Info = m["info"].DeepClone().AsObject() };
			merchant.Settings = m["settings"]?.DeepClone().AsObject() ?? new JsonObject { ["Revision"] = 1 };
			merchant.Forms = m["forms"]?.DeepClone().AsArray() ?? new JsonArray();
			state.Merchants.Add(merchant);
			foreach (var k in m["keys"].AsArray())
			{
				var key = state.AddKey(merchant, (string)k["key"], "standard", (string)k["role"] ?? "admin", (string)k["dba"], true);
				key.Dba = (string)k["dba"];
				key.DbaAlias = (string)k["dba_alias"] ?? key.Dba;
				key.SortOrder = (string)k["sortorder"];
			}
			foreach (var email in m["users"].AsArray().Select(e => (string)e))
			{
				merchant.Users.Add(email);
				state.AddKey(merchant, "sso_" + Random(8), "sso", "admin", email, false);
			}
			foreach (var c in m["customers"]?.AsArray() ?? new JsonArray())
			{
				var customer = c.DeepClone().AsObject();
				customer["CustomerId"] = state.NextId("c");
				customer["Revision"] = 1;
				customer["CreatedDate"] = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
				customer["IsDeleted"] = false;
				state.Customers.Add(new Item { Merchant = merchant, Data = customer });
			}
		}
		return state;
	}
}
