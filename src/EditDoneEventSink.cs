using System;
using System.Runtime.Remoting.Lifetime;
using MileVia.Maestro.MaestroRemotingInterfaces;

namespace MileVia.Maestro.MaestroRemoting
{
	// An EventSink for the wrapped EditDone event.

	public class EditDoneEventSink : MarshalByRefObject
	{
		EditDoneEventHandler _editDoneEventHandler;

		public EditDoneEventSink(EditDoneEventHandler editDoneEventHandler)
		{
			_editDoneEventHandler = editDoneEventHandler;
		}

		// Infinite lifetime: the lease manager never disposes of this sink (null)
		public override object InitializeLifetimeService()
		{
			return null;
		}

		// Callback for the event. (OneWay attribute means return immediately.)
		[System.Runtime.Remoting.Messaging.OneWay]
		public void EditDoneEventHandlerCallback()
		{
			if (_editDoneEventHandler != null)
			{
				_editDoneEventHandler();
			}
		}

		// Registers this sink with the service.
		public void Register(IRemotingInterface service)
		{
			service.EditDone += new EditDoneEventHandler(EditDoneEventHandlerCallback);
		}

		// Unregisters this sink from the service.
		public void Unregister(IRemotingInterface service)
		{
			// Removal works because delegates to the same method on the same target compare equal.
			service.EditDone -= new EditDoneEventHandler(EditDoneEventHandlerCallback);
		}
	}
}
