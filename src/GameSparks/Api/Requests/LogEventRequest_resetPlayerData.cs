/*
 * Sends the event key resetPlayerData with no other fields, takes no arguments, and wraps the
 * backend's reply as a LogEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_resetPlayerData : GSTypedRequest<LogEventRequest_resetPlayerData, LogEventResponse>
	{
		public LogEventRequest_resetPlayerData() : base("LogEventRequest")
		{
			request.AddString("eventKey", "resetPlayerData");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		
	}
}
