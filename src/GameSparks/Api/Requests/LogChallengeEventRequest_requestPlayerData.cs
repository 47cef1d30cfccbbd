/*
 * Challenge-scoped form of the requestPlayerData event: same key and same four version numbers,
 * plus an optional challenge instance id, with the reply wrapped as a LogChallengeEventResponse.
 * All setters return this request, so they chain before the request is sent.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_requestPlayerData : GSTypedRequest<LogChallengeEventRequest_requestPlayerData, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_requestPlayerData() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "requestPlayerData");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		
		/// <summary>
		/// Stored as a string under challengeInstanceId, while the version setters below store
		/// longs.
		/// </summary>
		public LogChallengeEventRequest_requestPlayerData SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		/// <summary>
		/// Each version setter writes a separate key, so setting the items version does not touch
		/// the other three.
		/// </summary>
		public LogChallengeEventRequest_requestPlayerData Set_itemsVersion( long value )
		{
			request.AddNumber("itemsVersion", value);
			return this;
		}
		
		public LogChallengeEventRequest_requestPlayerData Set_missionsVersion( long value )
		{
			request.AddNumber("missionsVersion", value);
			return this;
		}
		
		public LogChallengeEventRequest_requestPlayerData Set_gameplayVersion( long value )
		{
			request.AddNumber("gameplayVersion", value);
			return this;
		}
		
		public LogChallengeEventRequest_requestPlayerData Set_settingsVersion( long value )
		{
			request.AddNumber("settingsVersion", value);
			return this;
		}
	}
}
