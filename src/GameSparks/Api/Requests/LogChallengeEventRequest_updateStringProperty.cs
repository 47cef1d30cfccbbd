/*
 * Challenge-scoped form of updateStringProperty: string path and value, long blood and tokens, and
 * an optional challenge instance id, with the reply wrapped as a LogChallengeEventResponse. Every
 * setter adds one key and returns this request.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_updateStringProperty : GSTypedRequest<LogChallengeEventRequest_updateStringProperty, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_updateStringProperty() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "updateStringProperty");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		
		/// <summary>
		/// Added under challengeInstanceId as a string; leaving it unset sends the event without a
		/// challenge id.
		/// </summary>
		public LogChallengeEventRequest_updateStringProperty SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		public LogChallengeEventRequest_updateStringProperty Set_path( string value )
		{
			request.AddString("path", value);
			return this;
		}
		
		/// <summary>
		/// value stays a string here, while blood and tokens below are sent as numbers.
		/// </summary>
		public LogChallengeEventRequest_updateStringProperty Set_value( string value )
		{
			request.AddString("value", value);
			return this;
		}
		
		public LogChallengeEventRequest_updateStringProperty Set_blood( long value )
		{
			request.AddNumber("blood", value);
			return this;
		}
		
		public LogChallengeEventRequest_updateStringProperty Set_tokens( long value )
		{
			request.AddNumber("tokens", value);
			return this;
		}
	}
}
