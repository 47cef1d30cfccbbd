/*
 * Sends updateStringProperty: one path and one string value, plus optional blood and tokens
 * counts. Each setter adds a single key and returns the same request for chaining, and the reply
 * is wrapped as a LogEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_updateStringProperty : GSTypedRequest<LogEventRequest_updateStringProperty, LogEventResponse>
	{
		public LogEventRequest_updateStringProperty() : base("LogEventRequest")
		{
			request.AddString("eventKey", "updateStringProperty");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		
		public LogEventRequest_updateStringProperty Set_path( string value )
		{
			request.AddString("path", value);
			return this;
		}
		
		/// <summary>
		/// The only difference from updateIntProperty is that value is added as a string, not a
		/// number.
		/// </summary>
		public LogEventRequest_updateStringProperty Set_value( string value )
		{
			request.AddString("value", value);
			return this;
		}
		
		public LogEventRequest_updateStringProperty Set_blood( long value )
		{
			request.AddNumber("blood", value);
			return this;
		}
		
		public LogEventRequest_updateStringProperty Set_tokens( long value )
		{
			request.AddNumber("tokens", value);
			return this;
		}
	}
}
