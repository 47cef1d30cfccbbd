/*
 * Sends updateIntProperties with two GSData objects, paths and values, plus optional blood and
 * tokens counts. Each setter adds one entry and returns the same request for chaining; the reply
 * is a LogEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_updateIntProperties : GSTypedRequest<LogEventRequest_updateIntProperties, LogEventResponse>
	{
		public LogEventRequest_updateIntProperties() : base("LogEventRequest")
		{
			request.AddString("eventKey", "updateIntProperties");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		
		/// <summary>
		/// paths and values go in as whole objects, so their keys and layout are whatever the
		/// caller builds.
		/// </summary>
		public LogEventRequest_updateIntProperties Set_paths( GSData value )
		{
			request.AddObject("paths", value);
			return this;
		}
		
		public LogEventRequest_updateIntProperties Set_values( GSData value )
		{
			request.AddObject("values", value);
			return this;
		}
		
		public LogEventRequest_updateIntProperties Set_blood( long value )
		{
			request.AddNumber("blood", value);
			return this;
		}
		
		public LogEventRequest_updateIntProperties Set_tokens( long value )
		{
			request.AddNumber("tokens", value);
			return this;
		}
	}
}
