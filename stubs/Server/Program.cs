// Stand-in for the servers BelviLix calls, which can't be had here: the payment gateway
// (x1.payments.example: gateway, report, sendsms), the recurring API and SSO key list (devapi.payments.example),
// the settings store (devkvaas.payments.example), payment-site forms (devpsm-us-west-2.payments.example),
// key settings (api.example), e-mail (api.emailjs.com) and the sign-in service (cognito/{Action}).
// The program reaches it through BELVILIX_SERVER (https://HOST/PATH -> {BELVILIX_SERVER}HOST/PATH);
// the first path segment names the host. It keeps what it is sent in memory, seeded from seed.json,
// and lists every mail it "sends" at GET mail, every text message at GET sms.
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;

namespace BelviLix.Server;

public class Program
{
	public static void Main(string[] args) => Build(args).Run();

	/// <summary>Starts the stand-in in-process, e.g. on "http://127.0.0.1:0"; the bound address is
	/// then app.Urls.First().</summary>
	public static WebApplication Start(string url)
	{
		var app = Build(new[] { "--urls", url });
		app.StartAsync().GetAwaiter().GetResult();
		return app;
	}

	static WebApplication Build(string[] args)
	{
		var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		var app = builder.Build();
		var state = State.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
		app.Map("/{**path}", (Func<HttpContext, Task<IResult>>)(context => Handle(state, context)));
		return app;
	}

	static async Task<IResult> Handle(State state, HttpContext context)
	{
		var parts = (context.Request.Path.Value ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries);
		var host = parts.FirstOrDefault() ?? "";
		var path = string.Join("/", parts.Skip(1));
		var body = await new StreamReader(context.Request.Body, Encoding.UTF8).ReadToEndAsync();
		string header(string name) => context.Request.Headers[name].FirstOrDefault();
		lock (state.Lock)
		{
			switch (host)
			{
				case "x1.payments.example" when path == "sendsms":
					return Api.Sms(state, Json(body));
				case "x1.payments.example":
					return Results.Text(Gateway.Handle(state, Form(body.Length > 0 ? body : context.Request.QueryString.Value)), "text/plain");
				case "devapi.payments.example" when path == "sso/oauth/gateway/list":
					return Api.KeyList(state, header("Authorization"));
				case "devapi.payments.example" when parts.Length == 3 && parts[1] == "v2":
					return Api.Recurring(state, parts[2], header("Authorization"), Json(body));
				case "devkvaas.payments.example":
					return Api.Record(state, parts.Last(), Json(body));
				case "devpsm-us-west-2.payments.example" when path == "DescribeUserForms":
					return Api.Forms(state, header("Authorization"), Json(body));
				case "api.example" when path.StartsWith("Prod/keysettings/"):
					return Api.KeySettings(state, parts.Last(), Json(body));
				case "api.emailjs.com" when path == "api/v1.0/email/send":
					return Api.Email(state, Json(body));
				case "cognito" when parts.Length == 2:
					return Cognito.Handle(state, parts[1], Json(body));
				case "mail":
					return Results.Text(state.Mail.ToJsonString(), "application/json");
				case "sms":
					return Results.Text(state.Sms.ToJsonString(), "application/json");
				default:
					return Results.NotFound();
			}
		}
	}

	/// <summary>Gateway fields, form-encoded (or, from a JSON-posting client, one JSON object).</summary>
	static Dictionary<string, string> Form(string text)
	{
		var form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		if (text?.TrimStart().StartsWith('{') == true)
			foreach (var (name, value) in Json(text))
				form[name] = value?.ToString();
		else
			foreach (var pair in QueryHelpers.ParseQuery(text ?? ""))
				form[pair.Key] = pair.Value.ToString();
		return form;
	}

	static JsonObject Json(string text)
	{
		try { return JsonNode.Parse(text, new JsonNodeOptions { PropertyNameCaseInsensitive = true }) as JsonObject ?? new JsonObject(); }
		catch (Exception) { return new JsonObject(); }
	}
}
