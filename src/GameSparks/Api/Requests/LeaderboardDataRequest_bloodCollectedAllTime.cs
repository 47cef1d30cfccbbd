/*
 * Asks the backend for entries of the leaderboard with short code bloodCollectedAllTime. The
 * constructor fixes the short code, and each optional setter adds one query field (counts, offset,
 * a social flag, friend or team lists, a challenge id) and returns the same request, so callers
 * chain them before sending. BuildResponse hands the raw response to
 * LeaderboardDataResponse_bloodCollectedAllTime, whose properties read each entry's bloodCollected
 * score.
 */
using System.Collections.Generic;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LeaderboardDataRequest_bloodCollectedAllTime : GSTypedRequest<LeaderboardDataRequest_bloodCollectedAllTime, LeaderboardDataResponse_bloodCollectedAllTime>
	{
		public LeaderboardDataRequest_bloodCollectedAllTime() : base("LeaderboardDataRequest")
		{
			request.AddString("leaderboardShortCode", "bloodCollectedAllTime");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LeaderboardDataResponse_bloodCollectedAllTime(response);
		}
		
		
		public LeaderboardDataRequest_bloodCollectedAllTime SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		public LeaderboardDataRequest_bloodCollectedAllTime SetEntryCount(long entryCount)
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
		/// <summary>
		/// Lists are added as string lists under their key; entryCount, includeFirst, includeLast
		/// and offset go in as long numbers.
		/// </summary>
		public LeaderboardDataRequest_bloodCollectedAllTime SetFriendIds(List<string> friendIds)
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
		public LeaderboardDataRequest_bloodCollectedAllTime SetIncludeFirst(long includeFirst)
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
		public LeaderboardDataRequest_bloodCollectedAllTime SetIncludeLast(long includeLast)
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
		public LeaderboardDataRequest_bloodCollectedAllTime SetOffset(long offset)
		{
			request.AddNumber("offset", offset);
			return this;
		}
		public LeaderboardDataRequest_bloodCollectedAllTime SetSocial(bool social)
		{
			request.AddBoolean("social", social);
			return this;
		}
		public LeaderboardDataRequest_bloodCollectedAllTime SetTeamIds(List<string> teamIds)
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
		public LeaderboardDataRequest_bloodCollectedAllTime SetTeamTypes(List<string> teamTypes)
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
	}
}
