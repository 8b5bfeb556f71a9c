// Stand-in for the host program's IRemotingInterface object: it answers plainly from what it was
// told, and logs every call that changes or commands something.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MileVia.Maestro.MaestroProjectInterfaces;
using MileVia.Maestro.MaestroRemoting;
using MileVia.Maestro.MaestroRemotingInterfaces;
using MileVia.Shared.GeneralInterfaces;

namespace MileVia.Maestro.MaestroICP
{
	public class RemotingInterface : IRemotingInterface
	{
		// Name lists by object type: 0 configurations, 1 applications, 2 methods.
		List<string>[] _names = { new List<string> { "Default" }, new List<string>(), new List<string>() };
		Dictionary<string, GlobalVariable> _globalVariables = new Dictionary<string, GlobalVariable>();
		IMaestroProjectClassFactory _maestroProjectClassFactory = new ProjectClassFactory();
		ManualResetEvent _shutdown = new ManualResetEvent(false);
		string _logFile = Path.Combine(Path.GetTempPath(), "MaestroICP.log");
		bool _windowVisible;
		FormWindowState _windowState;
		ISciCallback _parentInterfaceForRegressionTester;

		public event ExecutionStatusEventHandler ExecutionStatus;
		public event EditDoneEventHandler EditDone;

		public void WaitForShutdown()
		{
			_shutdown.WaitOne();
			// Gives the answer to Shutdown the time to reach the client before the process ends.
			Thread.Sleep(500);
		}

		void Log(string call, params object[] arguments)
		{
			File.AppendAllText(_logFile, call + " " + string.Join(" ", arguments) + Environment.NewLine);
		}

		void RaiseExecutionStatus(int errorCode, string errorDescription)
		{
			if (ExecutionStatus != null)
			{
				ExecutionStatus(errorCode, errorDescription);
			}
		}

		public IMaestroProjectClassFactory MaestroProjectClassFactory
		{
			get { return _maestroProjectClassFactory; }
		}

		public void AbortExecution()
		{
			Log("AbortExecution");
			RaiseExecutionStatus(1, "Execution aborted");
		}

		public void StopExecution()
		{
			Log("StopExecution");
			RaiseExecutionStatus(2, "Execution stopped");
		}

		public void LoadApplication(string application)
		{
			Log("LoadApplication", application);
			_names[1].Add(application);
		}

		public void CloseApplication()
		{
			Log("CloseApplication");
		}

		public void LoadWorklist(string worklist)
		{
			Log("LoadWorklist", worklist);
		}

		public void ExecuteWorklist(string worklist)
		{
			Log("ExecuteWorklist", worklist);
			RaiseExecutionStatus(0, "Worklist " + worklist + " executed");
		}

		public void LoadMethod(string methodName, ref IMethod method)
		{
			Log("LoadMethod", methodName);
			_names[2].Add(methodName);
			clsMethod loaded = new clsMethod();
			loaded.MethodName_Let = methodName;
			loaded.MethodId_Let = _names[2].Count.ToString(CultureInfo.InvariantCulture);
			foreach (GlobalVariable globalVariable in _globalVariables.Values)
			{
				IVariable variable = globalVariable;
				ISpecificVariable specific = globalVariable;
				loaded.Add(ref variable, ref specific);
			}
			method = loaded;
		}

		public bool InIdleState
		{
			get { return true; }
		}

		public bool TypeIsZephyr
		{
			get { return false; }
		}

		public void GetConfigurationNames(ref List<string> configurationNames)
		{
			configurationNames.AddRange(_names[0]);
		}

		public void GetApplicationNames(ref List<string> applicationNames)
		{
			applicationNames.AddRange(_names[1]);
		}

		public void GetMethodNames(ref List<string> methodNames)
		{
			methodNames.AddRange(_names[2]);
		}

		public object GetGlobalVariableValue(string variable)
		{
			return _globalVariables[variable].Value;
		}

		public void SetGlobalVariableValue(string variable, object value)
		{
			Log("SetGlobalVariableValue", variable, value);
			GlobalVariable globalVariable;
			if (!_globalVariables.TryGetValue(variable, out globalVariable))
			{
				globalVariable = new GlobalVariable(variable, _globalVariables.Count + 1);
				_globalVariables.Add(variable, globalVariable);
			}
			globalVariable.Value = value;
		}

		public bool WindowVisible
		{
			get { return _windowVisible; }
			set
			{
				Log("WindowVisible", value);
				_windowVisible = value;
			}
		}

		public IWin32Window ParentHandle
		{
			get { return null; }
		}

		public FormWindowState WindowState
		{
			get { return _windowState; }
			set
			{
				Log("WindowState", value);
				_windowState = value;
			}
		}

		// Enabling the Done button stands for the user pressing it.
		public bool EnableDoneButton
		{
			set
			{
				Log("EnableDoneButton", value);
				if (value && EditDone != null)
				{
					EditDone();
				}
			}
		}

		public void Shutdown()
		{
			Log("Shutdown");
			_shutdown.Set();
		}

		public void ExecuteMethod(IMethod method)
		{
			Log("ExecuteMethod", method.MethodName);
			foreach (IParameter parameter in method.ParametersCollection)
			{
				GlobalVariable globalVariable = _globalVariables[parameter.NameOfParameter];
				globalVariable.Value = Convert.ChangeType(parameter.ValueOfParameter, globalVariable.Value.GetType(), CultureInfo.InvariantCulture);
			}
			RaiseExecutionStatus(0, "Method " + method.MethodName + " executed");
		}

		public string GetMostRecentLogFilename()
		{
			return _logFile;
		}

		public bool LoadAndExecuteMethod(string methodName, string sParameters)
		{
			Log("LoadAndExecuteMethod", methodName, sParameters);
			if (!_names[2].Contains(methodName))
			{
				return false;
			}
			RaiseExecutionStatus(0, "Method " + methodName + " executed");
			return true;
		}

		public void DeleteObjectType(int iType, string sName)
		{
			Log("DeleteObjectType", iType, sName);
			_names[iType].Remove(sName);
		}

		public string TraceFileName()
		{
			return Path.ChangeExtension(_logFile, ".trace");
		}

		public void CloseLogs()
		{
			Log("CloseLogs");
		}

		public ISciCallback ParentInterfaceForRegressionTester
		{
			get { return _parentInterfaceForRegressionTester; }
			set
			{
				Log("ParentInterfaceForRegressionTester", value);
				_parentInterfaceForRegressionTester = value;
			}
		}
	}
}
