/*
 * Maps each CommandType to one shared Commands instance holding its lowercase command string, and
 * converts between those strings, types and display labels. The private _cache dictionary is the
 * single store: the static properties, the conversion methods and ValidateCommand all read it, and
 * no member shown adds to it after type initialization. Commands compare by value and type, so
 * instances from separate lookups still equal each other. The prefix checks sort raw strings into
 * card, check and gift families without consulting the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviLix.Common {
	public sealed partial class Commands : IEquatable<Commands> 
	{
		public static implicit operator string(Commands command) => command.Value;
		public static bool operator!=(Commands obj1, Commands obj2) {
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Casting to object forces a reference comparison and avoids recursing back into this
		/// operator; two nulls are equal, exactly one null is unequal, and otherwise Equals
		/// decides.
		/// </summary>
		public static bool operator ==(Commands obj1, Commands obj2) {
			// handle both reference nulls.
			if((object)obj1 == (object)obj2) {
				return true;
			}
			// handle one null references.
			if((object)obj1 == null) {
				return false;
			}
			if((object)obj2 == null) {
				return false;
			}

			return obj1.Equals(obj2);
		}

		public bool Equals(Commands other) {
			// handle null
			if((object)other == null) {
				return false;
			}
			// handle self reference
			if((object)this == (object)other) {
				return true;
			}

			// String.Equals is ordinal and case-sensitive here, but both Values were lowercased in
			// the constructor, so equal commands always match.
			return Value.Equals(other.Value) && Type.Equals(other.Type);
		}
		public override bool Equals(object obj) {
			// An argument of any other type becomes null through the as cast, so the typed Equals
			// returns false.
			return Equals(obj as Commands);
		}
		public override int GetHashCode() {
			unchecked {
				// Combines the same two fields Equals compares, so equal instances get equal
				// hashes; unchecked lets the multiply by 397 wrap instead of throwing in checked
				// builds.
				int hash = Value.GetHashCode();
				hash = (hash * 397) ^ Type.GetHashCode();
				return hash;
			}
		}
		public string Value { get; private set; }
		public CommandType Type { get; private set; }

		private Commands(string value, CommandType type) {
			// Stored values such as "cc:Void" or "Report:All" become "cc:void" and "report:all",
			// and every string lookup below compares against these lowercase forms.
			Value = value.ToLowerInvariant();
			Type = type;
		}

		/// <summary>
		/// Each getter indexes _cache on every call and returns the same shared instance rather
		/// than a new one.
		/// </summary>
		public static Commands Validate => _cache[CommandType.OOSValidate];
		public static Commands CCAuthOnly => _cache[CommandType.CCAuthOnly];
		public static Commands CCSale => _cache[CommandType.CCSale];
		public static Commands CCCredit => _cache[CommandType.CCCredit];
		public static Commands CCVoid => _cache[CommandType.CCVoid];
		public static Commands CCAdjust => _cache[CommandType.CCAdjust];
		public static Commands CCCapture => _cache[CommandType.CCCapture];
		public static Commands CCRefund => _cache[CommandType.CCRefund];
		public static Commands CCVoidRelease => _cache[CommandType.CCVoidRelease];
		public static Commands CCSettle => _cache[CommandType.CCSettle];
		public static Commands GiftRedeem => _cache[CommandType.GiftRedeem];
		public static Commands GiftIssue => _cache[CommandType.GiftIssue];
		public static Commands GiftBalance => _cache[CommandType.GiftBalance];
		public static Commands ReportTransactions => _cache[CommandType.ReportTransactions];
		public static Commands ReportTransaction => _cache[CommandType.ReportTransaction];
		public static Commands ReportAll => _cache[CommandType.ReportAll];
		public static Commands ReportRelated => _cache[CommandType.ReportRelated];
		public static Commands ReportApproved => _cache[CommandType.ReportApproved];
		public static Commands ReportDeclined => _cache[CommandType.ReportDeclined];
		public static Commands ReportBatch => _cache[CommandType.ReportBatch];

		/// <summary>
		/// Each key matches its instance's Type, which ConvertFromTypeToCommand relies on; a
		/// duplicate key would make this initializer throw during type initialization.
		/// </summary>
		private static Dictionary<CommandType, Commands> _cache = new Dictionary<CommandType, Commands>() {
			{CommandType.OOSValidate,new Commands("oos:validate", CommandType.OOSValidate) 
				},
			{CommandType.CCSale, new Commands("cc:sale", CommandType.CCSale)},
			{CommandType.CCVoid, new Commands("cc:Void", CommandType.CCVoid)},
			{CommandType.CCCredit, new Commands("cc:credit", CommandType.CCCredit)},
			{CommandType.CCAdjust, new Commands("cc:adjust", CommandType.CCAdjust)},
			{CommandType.CCRefund, new Commands("cc:refund", CommandType.CCRefund)},
			{CommandType.CCCapture, new Commands("cc:capture", CommandType.CCCapture)},
			{CommandType.CCAuthOnly, new Commands("cc:AuthOnly", CommandType.CCAuthOnly)},
			{CommandType.CCVoidRelease, new Commands("cc:VoidRelease", CommandType.CCVoidRelease)},
			{CommandType.CCSave, new Commands("cc:save", CommandType.CCSave)},
			{CommandType.CCPostAuth, new Commands("cc:postauth", CommandType.CCPostAuth)},
			{CommandType.CCSettle, new Commands("cc:settle", CommandType.CCSettle)},
			{CommandType.GiftBalance, new Commands("gift:balance", CommandType.GiftBalance)},
			{CommandType.GiftIssue, new Commands("gift:issue", CommandType.GiftIssue)},
			{CommandType.GiftRedeem, new Commands("gift:redeem", CommandType.GiftRedeem)},
			{CommandType.ReportTransactions, new Commands("Report:Transactions", CommandType.ReportTransactions)},
			{CommandType.ReportTransaction, new Commands("Report:Transaction", CommandType.ReportTransaction)},
			{CommandType.ReportAll, new Commands("Report:All", CommandType.ReportAll)},
			{CommandType.ReportRelated, new Commands("report:related", CommandType.ReportRelated)},
			{CommandType.ReportApproved, new Commands("report:approved", CommandType.ReportApproved)},
			{CommandType.ReportDeclined, new Commands("report:declined", CommandType.ReportDeclined)},
			{CommandType.ReportBatch, new Commands("report:batch", CommandType.ReportBatch)},
			{CommandType.CheckCredit, new Commands("check:credit", CommandType.CheckCredit)},
			{CommandType.CheckRefund, new Commands("check:refund", CommandType.CheckRefund)},
			{CommandType.CheckSale, new Commands("check:sale", CommandType.CheckSale)},
			{CommandType.CheckSave, new Commands("check:save", CommandType.CheckSave)},
			{CommandType.CheckVoid, new Commands("check:void", CommandType.CheckVoid)}
		};

		public static bool ValidateCommand(string command) {
			if(string.IsNullOrWhiteSpace(command)) {
				return false;
			}

			// The input is not lowercased before this comparison, so only exact lowercase strings
			// pass: "cc:sale" returns true while "cc:Sale" returns false.
			Commands cmd = _cache.Values.FirstOrDefault(v => v.Value.Equals(command));
			return cmd != null;
		}

		public static CommandType ConvertToType(string command) {
			if(!string.IsNullOrWhiteSpace(command)) {				
				// The input is lowercased first, so "Report:All" and "report:all" both give
				// CommandType.ReportAll; blank or unmatched input gives CommandType.None.
				Commands cmd = _cache.Values.FirstOrDefault(v => v.Value.Equals(command.ToLowerInvariant()));
				if(cmd != null) {
					return cmd.Type;
				}
			}
			return CommandType.None;
		}
		/// <summary>
		/// Same lookup as ConvertToType, but the bool tells a match apart from CommandType.None;
		/// outType is assigned on every path.
		/// </summary>
		public static bool TryConvertToType(string command, out CommandType  outType) {
			if(!string.IsNullOrWhiteSpace(command)) {
				Commands cmd = _cache.Values.FirstOrDefault(v => v.Value.Equals(command.ToLowerInvariant()));
				if(cmd != null) {
					outType = cmd.Type;
					return true;
				}
			}
			outType = CommandType.None;
			return false;
		}
		public static bool IsCreditCardCommand(string command) {
			return InternalCheckCommand(command, "cc");
		}
		public static bool IsCheckCommand(string command) {
			return InternalCheckCommand(command, "check");
		}
		public static bool IsGiftCommand(string command) {
			return InternalCheckCommand(command, "gift");
		}
		/// <summary>
		/// Tests only the family prefix, not membership in the cache, so "CC:Anything" passes for
		/// "cc". Tracing "Check:Sale": it lowercases to "check:sale", which starts with "check:"
		/// but fails "cc:" at the second character. A null type falls back to a space, giving the
		/// prefix " :".
		/// </summary>
		private static bool InternalCheckCommand(string command, string type) {
			if(!string.IsNullOrWhiteSpace(command)) {
				string text = command.ToLowerInvariant();
				string test = type?.Trim() ?? " ";
				test += ":";
				if(text.Length >= test.Length && text.StartsWith(test)) {
					return true;
				}
			}
			return false;
		}

		public static Commands ConvertFromTypeToCommand(CommandType type) {
			// Direct indexer lookup, so a type with no cache entry, such as CommandType.None,
			// throws KeyNotFoundException instead of returning null.
			return _cache[type];
		}
		public static string ConvertFromTypeToString(CommandType type) {
			if(type == CommandType.None) {
				return "Unknown command";
			}
			// Returns the lowercased stored value, for example CCVoid gives "cc:void"; a type with
			// no cache entry falls through to "Unknown command".
			Commands cmd = _cache.Values.FirstOrDefault(v => v.Type.Equals(type));
			if(cmd != null) {
				return cmd.Value;
			}
			return "Unknown command";
		}		
		
		/// <summary>
		/// These labels are kept apart from the cache strings; report types, None and any other
		/// unlisted value reach the default and read "Unknown command".
		/// </summary>
		public static string CommandLocalization(CommandType type) {
			switch(type) {
				case CommandType.OOSValidate:
					return "OOS Validate";
				case CommandType.CCSale:
					return "Sale";
				case CommandType.CCVoid:
					return "Void";
				case CommandType.CCCredit:
					return "Credit";
				case CommandType.CCAdjust:
					return "Adjust";
				case CommandType.CCRefund:
					return "Refund";
				case CommandType.CCCapture:
					return "Capture";
				case CommandType.CCAuthOnly:
					return "AuthOnly";
				case CommandType.CCVoidRelease:
					return "Void Release";
				case CommandType.CCSave:
					return "Save";
				case CommandType.CCPostAuth:
					return "Post Auth";
				case CommandType.CCSettle:
					return "Settle";
				case CommandType.GiftRedeem:
					return "Gift Redeem";
				case CommandType.GiftIssue:
					return "Gift Issue";
				case CommandType.GiftBalance:
					return "Gift Balance";
				case CommandType.CheckSale:
					return "Check Sale";
				case CommandType.CheckCredit:
					return "Check Credit";
				case CommandType.CheckSave:
					return "Check Save";
				case CommandType.CheckVoid:
					return "Check Void";
				case CommandType.CheckRefund:
					return "Check Refund";
				default:
					return "Unknown command";
			}
		}
	}
}
