/*
 * Sends updateIntProperty for a single property: path as a string and value as a long, plus
 * optional blood and tokens counts. Every setter adds one key and returns the same request, and
 * the reply is wrapped as a LogEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_updateIntProperty : GSTypedRequest<LogEventRequest_updateIntProperty, LogEventResponse>
	{
		public LogEventRequest_updateIntProperty() : base("LogEventRequest")
		{
			request.AddString("eventKey", "updateIntProperty");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		
		public LogEventRequest_updateIntProperty Set_path( string value )
		{
			request.AddString("path", value);
			return this;
		}
		
		/// <summary>
		/// Unlike updateIntProperties, one number is sent directly rather than inside a GSData
		/// object.
		/// </summary>
		public LogEventRequest_updateIntProperty Set_value( long value )
		{
			request.AddNumber("value", value);
			return this;
		}
		
		public LogEventRequest_updateIntProperty Set_blood( long value )
		{
			request.AddNumber("blood", value);
			return this;
		}
		
		public LogEventRequest_updateIntProperty Set_tokens( long value )
		{
			request.AddNumber("tokens", value);
			return this;
		}
	}
}
