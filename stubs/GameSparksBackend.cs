/*
 * Stand-in for the game's GameSparks server, run in process. It holds one player's data in
 * memory, seeded from GameSparksBackend.json (the item table, currency, settings, missions and
 * other players' leaderboard entries), and answers the game's event keys and leaderboards from
 * that data and the request's fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Facebook.Unity;

public static class GameSparksBackend
{
	static readonly Dictionary<string, object> seed = load();
	/// <summary>
	/// The player's data lives only in this process's memory, so a restart or Reset puts it back to
	/// the seed, whereas a server keeps it between sessions.
	/// </summary>
	static Dictionary<string, object> player = copy(seed["player"]);

	/// <summary>The server's clock, which decides the daily reward.</summary>
	public static Func<DateTime> Clock = () => DateTime.UtcNow;

	/// <summary>Puts the player's data back to the seed.</summary>
	public static void Reset()
	{
		player = copy(seed["player"]);
	}

	public static Dictionary<string, object> Handle(IDictionary<string, object> request)
	{
		try
		{
			switch ((string)request["@class"])
			{
			case ".LogEventRequest":
			case ".LogChallengeEventRequest":
				return reply("." + ((string)request["@class"]).Substring(1).Replace("Request", "Response"), "scriptData", handleEvent(request));
			case ".LeaderboardDataRequest":
				return leaderboard(request, false);
			case ".AroundMeLeaderboardRequest":
				return leaderboard(request, true);
			}
			throw new ArgumentException("UNKNOWN_REQUEST");
		}
		catch (Exception e) when (e is ArgumentException || e is KeyNotFoundException || e is InvalidCastException)
		{
			return new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "message", e.Message } } } };
		}
	}

	static Dictionary<string, object> handleEvent(IDictionary<string, object> request)
	{
		switch (field<string>(request, "eventKey"))
		{
		case "requestPlayerData":
			int today = (int)(Clock().Date - new DateTime(2000, 1, 1)).TotalDays;
			int lastDay = Convert.ToInt32(player["lastLoadDay"]);
			if (lastDay < today)
			{
				player["dailyRewardAvailable"] = 1L;
				player["consecutiveDays"] = lastDay == today - 1 ? Convert.ToInt64(player["consecutiveDays"]) + 1 : 1L;
				player["lastLoadDay"] = (long)today;
			}
			return new Dictionary<string, object> { { "player", copy(player) }, { "settings", copy(seed["settings"]) } };
		case "updateIntProperties":
			IDictionary<string, object> paths = field<IDictionary<string, object>>(request, "paths");
			IDictionary<string, object> values = field<IDictionary<string, object>>(request, "values");
			return update(paths.Keys.ToDictionary(k => (string)paths[k], k => values[k]), request);
		case "updateIntProperty":
		case "updateStringProperty":
			return update(new Dictionary<string, object> { { field<string>(request, "path"), field<object>(request, "value") } }, request);
		case "resetPlayerData":
			Reset();
			return new Dictionary<string, object>();
		case "linkFacebook":
			if (!FB.IsLoggedIn)
				throw new ArgumentException("NOT_SIGNED_IN");
			player["facebookLinked"] = 1L;
			player["facebookId"] = FB.UserId;
			return new Dictionary<string, object>();
		case "postResults":
			Dictionary<string, object> totals = (Dictionary<string, object>)player["totals"];
			long distance = field<long>(request, "distance");
			field<long>(request, "time");
			foreach (string key in totals.Keys.ToList())
				totals[key] = Convert.ToInt64(totals[key]) + (request.ContainsKey(key) ? Convert.ToInt64(request[key]) : 0);
			player["bestDistance"] = Math.Max(distance, Convert.ToInt64(player["bestDistance"]));
			return new Dictionary<string, object>();
		}
		throw new ArgumentException("UNKNOWN_EVENT");
	}

	/// <summary>
	/// Sets each path of the player's data to its value and adds the blood and tokens amounts.
	/// Everything is checked first, so a refused request changes nothing.
	/// </summary>
	static Dictionary<string, object> update(Dictionary<string, object> changes, IDictionary<string, object> request)
	{
		long blood = Convert.ToInt64(player["blood"]) + (request.ContainsKey("blood") ? Convert.ToInt64(request["blood"]) : 0);
		long tokens = Convert.ToInt64(player["tokens"]) + (request.ContainsKey("tokens") ? Convert.ToInt64(request["tokens"]) : 0);
		if (blood < 0 || tokens < 0)
			throw new ArgumentException("INSUFFICIENT_FUNDS");
		List<Action> apply = new List<Action>();
		foreach (KeyValuePair<string, object> change in changes)
		{
			string[] path = change.Key.Split('.');
			Dictionary<string, object> node = player;
			foreach (string part in path.Take(path.Length - 1))
				node = node.ContainsKey(part) ? (Dictionary<string, object>)node[part] : null;
			string leaf = path.Last();
			if (node == null || !node.ContainsKey(leaf) || node[leaf] is Dictionary<string, object> || node[leaf] is List<object>)
				throw new ArgumentException("UNKNOWN_PATH " + change.Key);
			object old = node[leaf];
			object value = old is bool ? Convert.ToInt64(change.Value) != 0 : old is string ? (object)(string)change.Value : Convert.ToInt64(change.Value);
			apply.Add(() => node[leaf] = value);
		}
		apply.ForEach(a => a());
		player["blood"] = blood;
		player["tokens"] = tokens;
		return new Dictionary<string, object> { { "blood", blood }, { "tokens", tokens } };
	}

	static Dictionary<string, object> leaderboard(IDictionary<string, object> request, bool aroundMe)
	{
		string code = field<string>(request, "leaderboardShortCode");
		string score = code == "distanceAllTime" ? "distance" : code == "bloodCollectedAllTime" ? "bloodCollected" : null;
		if (score == null)
			throw new ArgumentException("UNKNOWN_LEADERBOARD");
		bool social = request.ContainsKey("social") && (bool)request["social"];
		long own = score == "distance" ? Convert.ToInt64(player["bestDistance"]) : Convert.ToInt64(((Dictionary<string, object>)player["totals"])["bloodCollected"]);
		List<Dictionary<string, object>> entries = ((List<object>)seed["leaderboard"]).Cast<Dictionary<string, object>>()
			.Where(e => !social || (bool)e["friend"])
			.Select(e => new Dictionary<string, object> { { "userId", e["userId"] }, { "userName", e["userName"] }, { score, e[score] } }).ToList();
		if (own > 0)
			entries.Add(new Dictionary<string, object> { { "userId", player["userId"] }, { "userName", player["displayName"] }, { score, own } });
		entries = entries.OrderByDescending(e => Convert.ToInt64(e[score])).ToList();
		for (int i = 0; i < entries.Count; i++)
			entries[i]["rank"] = (long)(i + 1);
		int count = request.ContainsKey("entryCount") ? Convert.ToInt32(request["entryCount"]) : 10;
		int offset = request.ContainsKey("offset") ? Convert.ToInt32(request["offset"]) : 0;
		if (aroundMe)
		{
			int me = entries.FindIndex(e => (string)e["userId"] == (string)player["userId"]);
			offset = me < 0 ? entries.Count : Math.Max(0, me - count);
			count = me < 0 ? 0 : me - offset + count + 1;
		}
		Dictionary<string, object> result = reply(aroundMe ? ".AroundMeLeaderboardResponse" : ".LeaderboardDataResponse", "data", entries.Skip(offset).Take(count).Cast<object>().ToList());
		result["leaderboardShortCode"] = code;
		result["first"] = entries.Take(request.ContainsKey("includeFirst") ? Convert.ToInt32(request["includeFirst"]) : 0).Cast<object>().ToList();
		result["last"] = entries.Skip(entries.Count - (request.ContainsKey("includeLast") ? Convert.ToInt32(request["includeLast"]) : 0)).Cast<object>().ToList();
		return result;
	}

	static T field<T>(IDictionary<string, object> request, string key)
	{
		if (!request.ContainsKey(key) || !(request[key] is T))
			throw new ArgumentException("MISSING_FIELD " + key);
		return (T)request[key];
	}

	static Dictionary<string, object> reply(string type, string key, object value)
	{
		return new Dictionary<string, object> { { "@class", type }, { key, value } };
	}

	static Dictionary<string, object> load()
	{
		using (System.IO.Stream s = typeof(GameSparksBackend).Assembly.GetManifestResourceStream("GameSparksBackend.json"))
		using (JsonDocument doc = JsonDocument.Parse(s))
			return (Dictionary<string, object>)convert(doc.RootElement);
	}

	static object convert(JsonElement e)
	{
		switch (e.ValueKind)
		{
		case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => convert(p.Value));
		case JsonValueKind.Array: return e.EnumerateArray().Select(convert).ToList();
		case JsonValueKind.String: return e.GetString();
		case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
		case JsonValueKind.True: return true;
		case JsonValueKind.False: return false;
		}
		return null;
	}

	static Dictionary<string, object> copy(object data)
	{
		return (Dictionary<string, object>)copyValue(data);
	}

	static object copyValue(object v)
	{
		Dictionary<string, object> d = v as Dictionary<string, object>;
		if (d != null)
			return d.ToDictionary(p => p.Key, p => copyValue(p.Value));
		List<object> l = v as List<object>;
		return l != null ? l.Select(copyValue).ToList() : v;
	}
}
