/*
 * Typed reading of distanceAllTime leaderboard replies.
 * _LeaderboardEntry_distanceAllTime extends the standard leaderboard entry with a
 * distance score, and the response exposes the data, first and last lists as sequences of
 * those entries. Each property getter rebuilds its sequence from the raw response on every access,
 * so a caller that iterates more than once may keep the result.
 */
using System.Linq;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses
{
	public class _LeaderboardEntry_distanceAllTime : LeaderboardDataResponse._LeaderboardData{
		public _LeaderboardEntry_distanceAllTime(GSData data) : base(data){}
		/// <summary>
		/// Read from this entry's data each time the property is used, as a nullable long.
		/// </summary>
		public long? distance{get{return response.GetNumber("distance");}}
	}

	public class LeaderboardDataResponse_distanceAllTime : LeaderboardDataResponse
	{
		public LeaderboardDataResponse_distanceAllTime (GSData data) : base(data){}

		public GSEnumerable<_LeaderboardEntry_distanceAllTime> Data_distanceAllTime{
			get{return new GSEnumerable<_LeaderboardEntry_distanceAllTime>(response.GetGSDataList("data").Cast<object>().ToList(),(data) => { return new _LeaderboardEntry_distanceAllTime(data);});}
		}

		public GSEnumerable<_LeaderboardEntry_distanceAllTime> First_distanceAllTime{
			get{return new GSEnumerable<_LeaderboardEntry_distanceAllTime>(response.GetGSDataList("first").Cast<object>().ToList(),(data) => { return new _LeaderboardEntry_distanceAllTime(data);});}
		}

		public GSEnumerable<_LeaderboardEntry_distanceAllTime> Last_distanceAllTime{
			get{return new GSEnumerable<_LeaderboardEntry_distanceAllTime>(response.GetGSDataList("last").Cast<object>().ToList(),(data) => { return new _LeaderboardEntry_distanceAllTime(data);});}
		}

	}
}
