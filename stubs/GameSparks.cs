/*
 * Stand-in for the GameSparks SDK: the data objects, typed requests and responses, the SDK's
 * availability and the platform component that connects it. Requests go to the in-process backend
 * stand-in (GameSparksBackend) and are answered at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;

namespace GameSparks.Core
{
	/// <summary>A JSON object: nested objects are dictionaries, lists are object lists.</summary>
	public class GSData
	{
		public GSData() : this(new Dictionary<string, object>()) { }
		public GSData(IDictionary<string, object> data) { BaseData = data; }

		public IDictionary<string, object> BaseData { get; private set; }
		public string JSON { get { return System.Text.Json.JsonSerializer.Serialize(BaseData); } }

		public bool ContainsKey(string key) { return BaseData.ContainsKey(key); }

		object get(string key)
		{
			object value;
			return BaseData.TryGetValue(key, out value) ? value : null;
		}

		public string GetString(string key) { return get(key) as string; }
		public long? GetNumber(string key) { object v = get(key); return v == null || v is string ? (long?)null : Convert.ToInt64(v); }
		public int? GetInt(string key) { long? v = GetNumber(key); return v.HasValue ? (int)v.Value : (int?)null; }
		public bool? GetBoolean(string key) { object v = get(key); return v == null ? (bool?)null : Convert.ToBoolean(v); }
		public float? GetFloat(string key) { object v = get(key); return v == null || v is string ? (float?)null : Convert.ToSingle(v); }
		public List<string> GetStringList(string key) { IEnumerable v = get(key) as IEnumerable; return v == null || v is string ? null : v.Cast<string>().ToList(); }
		public List<int> GetIntList(string key) { IEnumerable v = get(key) as IEnumerable; return v == null || v is string ? null : v.Cast<object>().Select(Convert.ToInt32).ToList(); }

		public GSData GetGSData(string key)
		{
			IDictionary<string, object> v = get(key) as IDictionary<string, object>;
			return v == null ? null : new GSData(v);
		}

		public List<GSData> GetGSDataList(string key)
		{
			IEnumerable v = get(key) as IEnumerable;
			return v == null ? new List<GSData>() : v.OfType<IDictionary<string, object>>().Select(d => new GSData(d)).ToList();
		}
	}

	public class GSObject : GSData
	{
		public GSObject(IDictionary<string, object> data) : base(data) { }
	}

	public class GSRequestData : GSData
	{
		GSRequestData set(string key, object value) { BaseData[key] = value; return this; }
		public GSRequestData AddString(string key, string value) { return set(key, value); }
		public GSRequestData AddNumber(string key, long value) { return set(key, value); }
		public GSRequestData AddNumber(string key, double value) { return set(key, value); }
		public GSRequestData AddBoolean(string key, bool value) { return set(key, value); }
		public GSRequestData AddObject(string key, GSData value) { return set(key, value.BaseData); }
		public GSRequestData AddStringList(string key, List<string> value) { return set(key, value.Cast<object>().ToList()); }
	}

	public class GSEnumerable<T> : IEnumerable<T>
	{
		readonly List<object> data;
		readonly Func<GSData, T> builder;

		public GSEnumerable(List<object> data, Func<GSData, T> builder)
		{
			this.data = data;
			this.builder = builder;
		}

		public IEnumerator<T> GetEnumerator() { return data.Select(d => builder((GSData)d)).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>The SDK's connection: Available once a platform has connected.</summary>
	public static class GS
	{
		public static bool Available { get; internal set; }

		internal static GSObject Send(GSData request)
		{
			if (!Available)
				return new GSObject(new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "connection", "NOT_AVAILABLE" } } } });
			return new GSObject(GameSparksBackend.Handle(request.BaseData));
		}
	}

	public abstract class GSTypedRequest<TRequest, TResponse> where TResponse : GSTypedResponse where TRequest : GSTypedRequest<TRequest, TResponse>
	{
		protected GSRequestData request = new GSRequestData();

		protected GSTypedRequest(string requestType)
		{
			request.AddString("@class", "." + requestType);
		}

		protected abstract GSTypedResponse BuildResponse(GSObject response);

		public TRequest Send(Action<TResponse> callback)
		{
			// The response is built and the callback run inside Send, before it returns, whereas
			// the GameSparks SDK sends the request over the network and calls back later.
			TResponse response = (TResponse)BuildResponse(GS.Send(request));
			if (callback != null)
				callback(response);
			return (TRequest)this;
		}
	}

	public class GSTypedResponse
	{
		public readonly GSData response;
		public GSTypedResponse(GSData data) { response = data; }
		public bool HasErrors { get { return response.ContainsKey("error"); } }
		public GSData Errors { get { return response.GetGSData("error"); } }
		public GSData ScriptData { get { return response.GetGSData("scriptData"); } }
	}
}

namespace GameSparks.Api.Responses
{
	public class LogEventResponse : GSTypedResponse
	{
		public LogEventResponse(GSData data) : base(data) { }
	}

	public class LogChallengeEventResponse : GSTypedResponse
	{
		public LogChallengeEventResponse(GSData data) : base(data) { }
	}

	public class LeaderboardDataResponse : GSTypedResponse
	{
		public LeaderboardDataResponse(GSData data) : base(data) { }

		public class _LeaderboardData : GSTypedResponse
		{
			public _LeaderboardData(GSData data) : base(data) { }
			public long? Rank { get { return response.GetNumber("rank"); } }
			public string UserId { get { return response.GetString("userId"); } }
			public string UserName { get { return response.GetString("userName"); } }
		}
	}

	public class AroundMeLeaderboardResponse : LeaderboardDataResponse
	{
		public AroundMeLeaderboardResponse(GSData data) : base(data) { }
	}
}

namespace GameSparks.Platforms
{
	/// <summary>Connects the SDK when it starts, so that GS.Available turns true.</summary>
	public class DefaultPlatform : UnityEngine.MonoBehaviour
	{
		void Start()
		{
			// The stub counts as connected at the first Start, with no server to reach, whereas in
			// the SDK Available turns true only once a connection has been made.
			GS.Available = true;
		}
	}
}

/// <summary>The SDK's settings asset; the stand-in needs none of its values.</summary>
public class GameSparksSettings : UnityEngine.ScriptableObject { }
