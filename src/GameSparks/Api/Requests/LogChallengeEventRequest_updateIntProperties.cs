/*
 * Challenge-scoped form of updateIntProperties: paths and values as GSData objects, blood and
 * tokens as longs, and an optional challenge instance id, each added by a chaining setter; the
 * reply is wrapped as a LogChallengeEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogChallengeEventRequest_updateIntProperties : GSTypedRequest<LogChallengeEventRequest_updateIntProperties, LogChallengeEventResponse>
	{
		public LogChallengeEventRequest_updateIntProperties() : base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "updateIntProperties");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		
		/// <summary>
		/// Added as a string under challengeInstanceId; returns this request like every other
		/// setter here.
		/// </summary>
		public LogChallengeEventRequest_updateIntProperties SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
		
		/// <summary>
		/// The object is added under paths as given; this setter does not check it against values.
		/// </summary>
		public LogChallengeEventRequest_updateIntProperties Set_paths( GSData value )
		{
			request.AddObject("paths", value);
			return this;
		}
		
		public LogChallengeEventRequest_updateIntProperties Set_values( GSData value )
		{
			request.AddObject("values", value);
			return this;
		}
		
		public LogChallengeEventRequest_updateIntProperties Set_blood( long value )
		{
			request.AddNumber("blood", value);
			return this;
		}
		
		public LogChallengeEventRequest_updateIntProperties Set_tokens( long value )
		{
			request.AddNumber("tokens", value);
			return this;
		}
	}
}
