/*
 * Builds a LogEventRequest whose only field is the fixed event key linkFacebook, and wraps
 * whatever the backend returns as a LogEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_linkFacebook : GSTypedRequest<LogEventRequest_linkFacebook, LogEventResponse>
	{
		public LogEventRequest_linkFacebook() : base("LogEventRequest")
		{
			request.AddString("eventKey", "linkFacebook");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		
	}
}
