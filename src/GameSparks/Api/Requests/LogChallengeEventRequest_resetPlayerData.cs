/*
 * Sends resetPlayerData as a LogChallengeEventRequest, with the reply wrapped as a
 * LogChallengeEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_resetPlayerData : GSTypedRequest<LogChallengeEventRequest_resetPlayerData, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_resetPlayerData() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "resetPlayerData");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		
		/// <summary>
		/// The challenge instance id is the only field a caller can add; without it the request
		/// holds just the event key.
		/// </summary>
		public LogChallengeEventRequest_resetPlayerData SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
