/*
 * Sends the same linkFacebook event key as a LogChallengeEventRequest instead, so the call can be
 * tied to one challenge, and wraps the reply as a LogChallengeEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_linkFacebook : GSTypedRequest<LogChallengeEventRequest_linkFacebook, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_linkFacebook() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "linkFacebook");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		
		/// <summary>
		/// Adds the id under challengeInstanceId and returns this request, so the call can be
		/// chained before sending.
		/// </summary>
		public LogChallengeEventRequest_linkFacebook SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
	}
}
