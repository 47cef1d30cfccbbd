/*
 * Requests the AroundMe view of the bloodCollectedAllTime leaderboard, using an
 * AroundMeLeaderboardRequest with the short code fixed in the constructor. Its setters match the
 * leaderboard data request except that there is no offset or challenge instance id to set; each
 * adds one field and returns this request. The reply becomes an
 * AroundMeLeaderboardResponse_bloodCollectedAllTime.
 */
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class AroundMeLeaderboardRequest_bloodCollectedAllTime : GSTypedRequest<AroundMeLeaderboardRequest_bloodCollectedAllTime, AroundMeLeaderboardResponse_bloodCollectedAllTime>
	{
		public AroundMeLeaderboardRequest_bloodCollectedAllTime() : base("AroundMeLeaderboardRequest")
		{
			request.AddString("leaderboardShortCode", "bloodCollectedAllTime");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new AroundMeLeaderboardResponse_bloodCollectedAllTime(response);
		}
		
		
		public AroundMeLeaderboardRequest_bloodCollectedAllTime SetEntryCount(long entryCount)
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
		public AroundMeLeaderboardRequest_bloodCollectedAllTime SetFriendIds(List<string> friendIds)
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
		public AroundMeLeaderboardRequest_bloodCollectedAllTime SetIncludeFirst(long includeFirst)
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
		public AroundMeLeaderboardRequest_bloodCollectedAllTime SetIncludeLast(long includeLast)
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
		/// <summary>
		/// social is the only boolean field; the counts are longs and the friend or team filters
		/// are string lists.
		/// </summary>
		public AroundMeLeaderboardRequest_bloodCollectedAllTime SetSocial(bool social)
		{
			request.AddBoolean("social", social);
			return this;
		}
		public AroundMeLeaderboardRequest_bloodCollectedAllTime SetTeamIds(List<string> teamIds)
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
		public AroundMeLeaderboardRequest_bloodCollectedAllTime SetTeamTypes(List<string> teamTypes)
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
	}
}
