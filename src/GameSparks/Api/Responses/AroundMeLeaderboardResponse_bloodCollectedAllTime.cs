/*
 * Same typed view for the AroundMe leaderboard reply: data, first and last are each rebuilt on
 * every get as sequences of _LeaderboardEntry_bloodCollectedAllTime, the entry type defined with
 * the plain leaderboard response, so both replies expose the same bloodCollected score.
 */
using System.Linq;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Responses
{
	public class AroundMeLeaderboardResponse_bloodCollectedAllTime : AroundMeLeaderboardResponse
	{
		public AroundMeLeaderboardResponse_bloodCollectedAllTime (GSData data) : base(data){}

		/// <summary>
		/// The raw list is copied into a new object list by ToList and handed to GSEnumerable
		/// together with a lambda that wraps one element as an entry.
		/// </summary>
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
