/*
 * Carries the same run stats and postResults key as the plain event version, but as a
 * LogChallengeEventRequest that can name a challenge through SetChallengeInstanceId. Every setter
 * adds one value and returns this request, so calls chain in any order before sending; the reply
 * is wrapped as a LogChallengeEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_postResults : GSTypedRequest<LogChallengeEventRequest_postResults, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_postResults() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "postResults");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		
		/// <summary>
		/// The challenge id is the only string field; all the run stats below are sent as long
		/// numbers.
		/// </summary>
		public LogChallengeEventRequest_postResults SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_postResults Set_distance( long value )
		{
			request.AddNumber("distance", value);
			return this;
		}
		
		public LogChallengeEventRequest_postResults Set_time( long value )
		{
			request.AddNumber("time", value);
			return this;
		}
		
		public LogChallengeEventRequest_postResults Set_enemiesKilled( long value )
		{
			request.AddNumber("enemiesKilled", value);
			return this;
		}
		
		public LogChallengeEventRequest_postResults Set_bloodCollected( long value )
		{
			request.AddNumber("bloodCollected", value);
			return this;
		}
		
		public LogChallengeEventRequest_postResults Set_day( long value )
		{
			request.AddNumber("day", value);
			return this;
		}
		
		public LogChallengeEventRequest_postResults Set_mission( long value )
		{
			request.AddNumber("mission", value);
			return this;
		}
		
		/// <summary>
		/// bruteEnemiesKilled goes under its own key alongside enemiesKilled; nothing here adds one
		/// count into the other.
		/// </summary>
		public LogChallengeEventRequest_postResults Set_bruteEnemiesKilled( long value )
		{
			request.AddNumber("bruteEnemiesKilled", value);
			return this;
		}
	}
}
