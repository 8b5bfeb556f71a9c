using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using MileVia.Maestro.MaestroRemoting;
using MileVia.Maestro.MaestroRemotingInterfaces;

namespace Example
{
	/// <summary>
	/// Starts the host program, loads an application and a method, runs the method and receives
	/// the host's events: Example APPLICATION METHOD [NAME=VALUE ...]
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			RemotingSettings.LoadClientConfigFile();
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(folder, RemotingSettings.MaestroPath), RemotingSettings.MaestroStartupOption);
			// Redirecting standard output requires UseShellExecute to be false, or Process.Start
			// throws.
			startInfo.UseShellExecute = false;
			startInfo.RedirectStandardOutput = true;
			Process host = Process.Start(startInfo);
			string line;
			// Waits until the host prints a line reading exactly "ready" or its output ends,
			// before any remote call.
			do
			{
				line = host.StandardOutput.ReadLine();
			} while (line != null && line != "ready");

			IDictionary properties = new Hashtable();
			// Port 0 picks any free port. The channel must listen because the host calls back into
			// the sinks.
			properties["port"] = 0;
			properties["bindTo"] = "127.0.0.1";
			ChannelServices.RegisterChannel(RemotingSettings.Protocol == "http" ? (IChannel)new HttpChannel(properties, null, null) : new TcpChannel(properties, null, null), false);
			IRemotingInterface maestro = (IRemotingInterface)Activator.GetObject(typeof(IRemotingInterface), RemotingSettings.RemoteObjectURL);

			// Both sinks share it, and each Set releases one WaitOne below.
			AutoResetEvent received = new AutoResetEvent(false);
			ExecutionEventSink executionEventSink = new ExecutionEventSink(delegate(int errorCode, string errorDescription)
			{
				Console.WriteLine("ExecutionStatus: {0} {1}", errorCode, errorDescription);
				received.Set();
			});
			EditDoneEventSink editDoneEventSink = new EditDoneEventSink(delegate
			{
				Console.WriteLine("EditDone");
				received.Set();
			});
			executionEventSink.Register(maestro);
			editDoneEventSink.Register(maestro);

			maestro.LoadApplication(args[0]);
			for (int i = 2; i < args.Length; i++)
			{
				// An argument without '=' makes pair[1] throw, and text after a second '=' is
				// dropped.
				string[] pair = args[i].Split('=');
				maestro.SetGlobalVariableValue(pair[0], ParseValue(pair[1]));
			}
			IMethod method = null;
			maestro.LoadMethod(args[1], ref method);
			foreach (IParameter parameter in method.ParametersCollection)
			{
				Console.WriteLine("Parameter: {0} {1} {2}", parameter.NameOfParameter, parameter.TypeOfParameter, parameter.ValueOfParameter);
			}
			maestro.ExecuteMethod(method);
			// Returns after 5 seconds even if no status came; the result is not checked.
			received.WaitOne(5000);
			maestro.EnableDoneButton = true;
			received.WaitOne(5000);

			List<string> applicationNames = new List<string>();
			List<string> methodNames = new List<string>();
			maestro.GetApplicationNames(ref applicationNames);
			maestro.GetMethodNames(ref methodNames);
			Console.WriteLine("Applications: {0}", string.Join(", ", applicationNames));
			Console.WriteLine("Methods: {0}", string.Join(", ", methodNames));
			Console.WriteLine("Log file: {0}", maestro.GetMostRecentLogFilename());

			executionEventSink.Unregister(maestro);
			editDoneEventSink.Unregister(maestro);
			maestro.Shutdown();
			host.WaitForExit();
		}

		/// <summary>
		/// Tries int before double so "8" stays an int, and invariant culture makes "50.5" a double
		/// everywhere. "true" gives a bool, and anything else stays text.
		/// </summary>
		static object ParseValue(string text)
		{
			int integer;
			double number;
			bool flag;
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer)) return integer;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
			if (bool.TryParse(text, out flag)) return flag;
			return text;
		}
	}
}
