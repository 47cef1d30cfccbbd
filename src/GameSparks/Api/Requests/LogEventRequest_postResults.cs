/*
 * Reports one finished run. The constructor fixes the event key postResults, and each setter adds
 * one whole-number stat under its own key and returns the same request, so a caller chains the
 * setters and sends once. A setter that is never called leaves its key out of the payload. The
 * reply is wrapped as a LogEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_postResults : GSTypedRequest<LogEventRequest_postResults, LogEventResponse>
	{
		public LogEventRequest_postResults() : base("LogEventRequest")
		{
			request.AddString("eventKey", "postResults");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		
		/// <summary>
		/// Every stat is a long, so a fractional distance or time has to be converted to a whole
		/// number by the caller before it reaches this setter.
		/// </summary>
		public LogEventRequest_postResults Set_distance( long value )
		{
			request.AddNumber("distance", value);
			return this;
		}
		
		public LogEventRequest_postResults Set_time( long value )
		{
			request.AddNumber("time", value);
			return this;
		}
		
		public LogEventRequest_postResults Set_enemiesKilled( long value )
		{
			request.AddNumber("enemiesKilled", value);
			return this;
		}
		
		public LogEventRequest_postResults Set_bloodCollected( long value )
		{
			request.AddNumber("bloodCollected", value);
			return this;
		}
		
		public LogEventRequest_postResults Set_day( long value )
		{
			request.AddNumber("day", value);
			return this;
		}
		
		public LogEventRequest_postResults Set_mission( long value )
		{
			request.AddNumber("mission", value);
			return this;
		}
		
		public LogEventRequest_postResults Set_bruteEnemiesKilled( long value )
		{
			request.AddNumber("bruteEnemiesKilled", value);
			return this;
		}
	}
}
