using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MileVia.Maestro.MaestroProjectInterfaces;
using MileVia.Shared.GeneralInterfaces;

namespace MileVia.Maestro.MaestroRemotingInterfaces
{
	public delegate void ExecutionStatusEventHandler(int errorCode, string errorDescription);

	public delegate void EditDoneEventHandler();

	/// <summary>
	/// What the host program offers its remote clients; MaestroRemoteServer forwards every member
	/// to the host's own implementation.
	/// </summary>
	public interface IRemotingInterface
	{
		/// <summary>
		/// Raising these calls back into every subscribed client, so a remote client needs a
		/// listening channel of its own.
		/// </summary>
		event ExecutionStatusEventHandler ExecutionStatus;
		event EditDoneEventHandler EditDone;

		IMaestroProjectClassFactory MaestroProjectClassFactory { get; }
		void AbortExecution();
		void StopExecution();
		void LoadApplication(string application);
		void CloseApplication();
		void LoadWorklist(string worklist);
		void ExecuteWorklist(string worklist);
		/// <summary>
		/// Callers pass null and take the loaded method back through ref.
		/// </summary>
		void LoadMethod(string methodName, ref IMethod method);
		bool InIdleState { get; }
		bool TypeIsZephyr { get; }
		void GetConfigurationNames(ref List<string> configurationNames);
		void GetApplicationNames(ref List<string> applicationNames);
		void GetMethodNames(ref List<string> methodNames);
		object GetGlobalVariableValue(string variable);
		/// <summary>
		/// The value crosses remoting, so it must be serializable; Program sends int, double, bool
		/// or string.
		/// </summary>
		void SetGlobalVariableValue(string variable, object value);
		bool WindowVisible { get; set; }
		IWin32Window ParentHandle { get; }
		FormWindowState WindowState { get; set; }
		bool EnableDoneButton { set; }
		void Shutdown();
		void ExecuteMethod(IMethod method);
		string GetMostRecentLogFilename();
		bool LoadAndExecuteMethod(string methodName, string sParameters);
		void DeleteObjectType(int iType, string sName);
		string TraceFileName();
		void CloseLogs();
		ISciCallback ParentInterfaceForRegressionTester { set; }
	}
}
