/*
 * Challenge-scoped form of updateIntProperty: same path, value, blood and tokens fields, plus an
 * optional challenge instance id, with the reply wrapped as a LogChallengeEventResponse. Setters
 * chain, each adding one key to the payload before the request is sent.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_updateIntProperty : GSTypedRequest<LogChallengeEventRequest_updateIntProperty, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_updateIntProperty() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "updateIntProperty");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		
		/// <summary>
		/// The id is added as a string under challengeInstanceId.
		/// </summary>
		public LogChallengeEventRequest_updateIntProperty SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		/// <summary>
		/// path is a string and value below is a long; blood and tokens are separate numbers, not
		/// part of value.
		/// </summary>
		public LogChallengeEventRequest_updateIntProperty Set_path( string value )
		{
			request.AddString("path", value);
			return this;
		}
		
		public LogChallengeEventRequest_updateIntProperty Set_value( long value )
		{
			request.AddNumber("value", value);
			return this;
		}
		
		public LogChallengeEventRequest_updateIntProperty Set_blood( long value )
		{
			request.AddNumber("blood", value);
			return this;
		}
		
		public LogChallengeEventRequest_updateIntProperty Set_tokens( long value )
		{
			request.AddNumber("tokens", value);
			return this;
		}
	}
}
