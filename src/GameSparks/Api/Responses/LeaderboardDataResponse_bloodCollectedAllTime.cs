/*
 * Typed reading of bloodCollectedAllTime leaderboard replies.
 * _LeaderboardEntry_bloodCollectedAllTime extends the standard leaderboard entry with a
 * bloodCollected score, and the response exposes the data, first and last lists as sequences of
 * those entries. Each property getter rebuilds its sequence from the raw response on every access,
 * so a caller that iterates more than once may keep the result.
 */
using System.Linq;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses
{
	public class _LeaderboardEntry_bloodCollectedAllTime : LeaderboardDataResponse._LeaderboardData{
		public _LeaderboardEntry_bloodCollectedAllTime(GSData data) : base(data){}
		/// <summary>
		/// Read from this entry's data each time the property is used, as a nullable long.
		/// </summary>
		public long? bloodCollected{get{return response.GetNumber("bloodCollected");}}
	}

	public class LeaderboardDataResponse_bloodCollectedAllTime : LeaderboardDataResponse
	{
		public LeaderboardDataResponse_bloodCollectedAllTime (GSData data) : base(data){}

		public GSEnumerable<_LeaderboardEntry_bloodCollectedAllTime> Data_bloodCollectedAllTime{
			get{return new GSEnumerable<_LeaderboardEntry_bloodCollectedAllTime>(response.GetGSDataList("data").Cast<object>().ToList(),(data) => { return new _LeaderboardEntry_bloodCollectedAllTime(data);});}
		}

		public GSEnumerable<_LeaderboardEntry_bloodCollectedAllTime> First_bloodCollectedAllTime{
			get{return new GSEnumerable<_LeaderboardEntry_bloodCollectedAllTime>(response.GetGSDataList("first").Cast<object>().ToList(),(data) => { return new _LeaderboardEntry_bloodCollectedAllTime(data);});}
		}

		public GSEnumerable<_LeaderboardEntry_bloodCollectedAllTime> Last_bloodCollectedAllTime{
			get{return new GSEnumerable<_LeaderboardEntry_bloodCollectedAllTime>(response.GetGSDataList("last").Cast<object>().ToList(),(data) => { return new _LeaderboardEntry_bloodCollectedAllTime(data);});}
		}

	}
}
