/*
 * Asks the backend for entries of the leaderboard with short code distanceAllTime, built the same
 * way as the blood-collected leaderboard request. The constructor fixes the short code; each
 * optional setter adds one field to the query and returns this request so calls chain. The reply
 * is built as a LeaderboardDataResponse_distanceAllTime from the raw response.
 */
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LeaderboardDataRequest_distanceAllTime : GSTypedRequest<LeaderboardDataRequest_distanceAllTime, LeaderboardDataResponse_distanceAllTime>
	{
		public LeaderboardDataRequest_distanceAllTime() : base("LeaderboardDataRequest")
		{
			request.AddString("leaderboardShortCode", "distanceAllTime");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LeaderboardDataResponse_distanceAllTime(response);
		}
		
		
		/// <summary>
		/// Added as a string under challengeInstanceId.
		/// </summary>
		public LeaderboardDataRequest_distanceAllTime SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		public LeaderboardDataRequest_distanceAllTime SetEntryCount(long entryCount)
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
		public LeaderboardDataRequest_distanceAllTime SetFriendIds(List<string> friendIds)
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
		public LeaderboardDataRequest_distanceAllTime SetIncludeFirst(long includeFirst)
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
		public LeaderboardDataRequest_distanceAllTime SetIncludeLast(long includeLast)
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
		/// <summary>
		/// offset is a long like entryCount, includeFirst and includeLast; the AroundMe
		/// blood-collected request has no such setter.
		/// </summary>
		public LeaderboardDataRequest_distanceAllTime SetOffset(long offset)
		{
			request.AddNumber("offset", offset);
			return this;
		}
		/// <summary>
		/// social is sent as a boolean, while the friend and team filters below are string lists.
		/// </summary>
		public LeaderboardDataRequest_distanceAllTime SetSocial(bool social)
		{
			request.AddBoolean("social", social);
			return this;
		}
		public LeaderboardDataRequest_distanceAllTime SetTeamIds(List<string> teamIds)
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
		public LeaderboardDataRequest_distanceAllTime SetTeamTypes(List<string> teamTypes)
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
	}
}
