/*
 * Asks the backend for player data with the event key requestPlayerData, optionally sending four
 * version numbers for items, missions, gameplay and settings. Each setter adds one long under its
 * key and returns the same request for chaining; the reply is wrapped as a LogEventResponse.
 */
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace GameSparks.Api.Requests{
	public class LogEventRequest_requestPlayerData : GSTypedRequest<LogEventRequest_requestPlayerData, LogEventResponse>
	{
		public LogEventRequest_requestPlayerData() : base("LogEventRequest")
		{
			request.AddString("eventKey", "requestPlayerData");
		}
		
		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}
		
		
		/// <summary>
		/// Any version that is never set is simply absent from the payload.
		/// </summary>
		public LogEventRequest_requestPlayerData Set_itemsVersion( long value )
		{
			request.AddNumber("itemsVersion", value);
			return this;
		}
		
		public LogEventRequest_requestPlayerData Set_missionsVersion( long value )
		{
			request.AddNumber("missionsVersion", value);
			return this;
		}
		
		public LogEventRequest_requestPlayerData Set_gameplayVersion( long value )
		{
			request.AddNumber("gameplayVersion", value);
			return this;
		}
		
		public LogEventRequest_requestPlayerData Set_settingsVersion( long value )
		{
			request.AddNumber("settingsVersion", value);
			return this;
		}
	}
}
