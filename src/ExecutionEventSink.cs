using System;
using System.Runtime.Remoting.Lifetime;
using MileVia.Maestro.MaestroRemotingInterfaces;

namespace MileVia.Maestro.MaestroRemoting
{
	/// <summary>
	/// Wraps the ExecutionStatus event so a client can receive status callbacks through remoting.
	/// </summary>
	public class ExecutionEventSink : MarshalByRefObject
	{
		ExecutionStatusEventHandler _executionStatusEventHandler;

		public ExecutionEventSink(ExecutionStatusEventHandler executionStatusEventHandler)
		{
			_executionStatusEventHandler = executionStatusEventHandler;
		}

		// Infinite lifetime: the lease manager never disposes of this sink (null)
		public override object InitializeLifetimeService()
		{
			return null;
		}

		// Callback for the event. (OneWay attribute means return immediately.)
		[System.Runtime.Remoting.Messaging.OneWay]
		public void ExecutionStatusEventHandlerCallback(int errorCode, string errorDescription)
		{
			if (_executionStatusEventHandler != null)
			{
				_executionStatusEventHandler(errorCode, errorDescription);
			}
		}

		// Registers this sink with the service.
		public void Register(IRemotingInterface service)
		{
			service.ExecutionStatus += new ExecutionStatusEventHandler(ExecutionStatusEventHandlerCallback);
		}

		// Unregisters this sink from the service.
		public void Unregister(IRemotingInterface service)
		{
			// Removal works because delegates to the same method on the same target compare equal.
			service.ExecutionStatus -= new ExecutionStatusEventHandler(ExecutionStatusEventHandlerCallback);
		}
	}
}
