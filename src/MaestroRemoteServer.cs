using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MileVia.Maestro.MaestroProjectInterfaces;
using MileVia.Shared.GeneralInterfaces;
using MileVia.Maestro.MaestroRemotingInterfaces;

namespace MileVia.Maestro.MaestroRemoting
{
	/// <summary>
	/// Forwards every call and event to the static MaestroICP instance, which is shared by all
	/// server objects.
	/// </summary>
	public class MaestroRemoteServer : MarshalByRefObject, IRemotingInterface, IDisposable
	{
		static IRemotingInterface _maestroRemotingInterface;
		static IMaestroProjectClassFactory _maestroProjectClassFactory;

		public event ExecutionStatusEventHandler ExecutionStatus;
		public event EditDoneEventHandler EditDone;

		/// <summary>
		/// MaestroICP must be set before the first instance is created, or these subscriptions
		/// throw NullReferenceException.
		/// </summary>
		public MaestroRemoteServer()
		{
			// Each instance adds its own handlers, so every instance that is never disposed keeps
			// receiving and relaying events.
			_maestroRemotingInterface.ExecutionStatus += new ExecutionStatusEventHandler(MaestroICP_ExecutionStatus);
			_maestroRemotingInterface.EditDone += new EditDoneEventHandler(MaestroICP_EditDone);
		}

		// Infinite lifetime: the lease manager never disposes of this object (null)
		public override object InitializeLifetimeService()
		{
			return null;
		}

		void MaestroICP_EditDone()
		{
			if (EditDone != null)
			{
				EditDone();
			}
		}

		public static IRemotingInterface MaestroICP
		{
			get { return _maestroRemotingInterface; }
			// The factory is cached when the value is set; assigning null throws on the second
			// line and leaves the factory stale.
			set
			{
				_maestroRemotingInterface = value;
				_maestroProjectClassFactory = _maestroRemotingInterface.MaestroProjectClassFactory;
			}
		}

		public IMaestroProjectClassFactory MaestroProjectClassFactory
		{
			get { return _maestroProjectClassFactory; }
		}

		void MaestroICP_ExecutionStatus(int errorCode, string errorDescription)
		{
			if (ExecutionStatus != null)
			{
				ExecutionStatus(errorCode, errorDescription);
			}
		}

		public void AbortExecution()
		{
			_maestroRemotingInterface.AbortExecution();
		}

		public void StopExecution()
		{
			_maestroRemotingInterface.StopExecution();
		}

		public void LoadApplication(string application)
		{
			_maestroRemotingInterface.LoadApplication(application);
		}

		public void CloseApplication()
		{
			_maestroRemotingInterface.CloseApplication();
		}
	
		public void LoadWorklist(string worklist)
		{
			_maestroRemotingInterface.LoadWorklist(worklist);
		}

		public void ExecuteWorklist(string worklist)
		{
			_maestroRemotingInterface.ExecuteWorklist(worklist);
		}

		/// <summary>
		/// The method is passed by ref so the implementation can fill in or replace the caller's
		/// IMethod.
		/// </summary>
		public void LoadMethod(string methodName, ref IMethod method)
		{
			_maestroRemotingInterface.LoadMethod(methodName, ref method);
		}

		public bool InIdleState
		{
			get { return _maestroRemotingInterface.InIdleState; }
		}

		public bool TypeIsZephyr
		{
			get { return _maestroRemotingInterface.TypeIsZephyr; }
		}

		public void GetConfigurationNames(ref List<string> configurationNames)
		{
			_maestroRemotingInterface.GetConfigurationNames(ref configurationNames);
		}

		public void GetApplicationNames(ref List<string> applicationNames)
		{
			_maestroRemotingInterface.GetApplicationNames(ref applicationNames);
		}

		public void GetMethodNames(ref List<string> methodNames)
		{
			_maestroRemotingInterface.GetMethodNames(ref methodNames);
		}

		public object GetGlobalVariableValue(string variable)
		{
			return _maestroRemotingInterface.GetGlobalVariableValue(variable);
		}

		public void SetGlobalVariableValue(string variable, object value)
		{
			_maestroRemotingInterface.SetGlobalVariableValue(variable, value);
		}

		public bool WindowVisible
		{
			get
			{
				return _maestroRemotingInterface.WindowVisible;
			}
			set
			{
				_maestroRemotingInterface.WindowVisible = value;
			}
		}

		public IWin32Window ParentHandle
		{
			get { return _maestroRemotingInterface.ParentHandle; }
		}

		public FormWindowState WindowState
		{
			get
			{
				return _maestroRemotingInterface.WindowState; 
			}
			set
			{
				_maestroRemotingInterface.WindowState = value; 
			}
		}

		public bool EnableDoneButton
		{
			set
			{
				_maestroRemotingInterface.EnableDoneButton = value; 
			}
		}

		public void Shutdown()
		{
			_maestroRemotingInterface.Shutdown(); 
		}

		public void ExecuteMethod(IMethod method)
		{
			_maestroRemotingInterface.ExecuteMethod(method); 
		}

		public string GetMostRecentLogFilename()
		{
			return _maestroRemotingInterface.GetMostRecentLogFilename(); 
		}

		/// <summary>
		/// Only unsubscribes from the shared interface; errors are swallowed so disposal still
		/// completes when the target is unreachable.
		/// </summary>
		public void Dispose()
		{
			try
			{
				_maestroRemotingInterface.ExecutionStatus -= new ExecutionStatusEventHandler(MaestroICP_ExecutionStatus);
				_maestroRemotingInterface.EditDone -= new EditDoneEventHandler(MaestroICP_EditDone);

			}
			catch { }
		}

		public bool LoadAndExecuteMethod(string methodName, string sParameters)
		{
			return _maestroRemotingInterface.LoadAndExecuteMethod(methodName, sParameters);
		}

		public void DeleteObjectType(int iType, string sName)
		{
			_maestroRemotingInterface.DeleteObjectType(iType, sName);
		}

		public string TraceFileName()
		{
			return _maestroRemotingInterface.TraceFileName();
		}

		public void CloseLogs()
		{
			_maestroRemotingInterface.CloseLogs();
		}

		public ISciCallback ParentInterfaceForRegressionTester
		{
			set { _maestroRemotingInterface.ParentInterfaceForRegressionTester = value; }
		}
	}
}
