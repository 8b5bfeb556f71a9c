using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using MileVia.Maestro.MaestroICP;
using MileVia.Maestro.MaestroRemotingInterfaces;
using Xunit;

namespace MileVia.Maestro.MaestroRemoting.Tests
{
	/// <summary>
	/// The stand-in host publishes MaestroRemoteServer in this process as the host program does;
	/// the tests call it as a client does, at RemoteObjectURL.
	/// </summary>
	public class MaestroRemotingTests
	{
		/// <summary>
		/// Static, so global variables and names pile up across tests. xUnit runs one class's tests
		/// one at a time, and assertions look only for their own entries.
		/// </summary>
		static readonly RemotingInterface Host = new RemotingInterface();
		static readonly IRemotingInterface Client;

		static MaestroRemotingTests()
		{
			// Set before Configure publishes the server, so calls through Client reach this Host.
			MaestroRemoteServer.MaestroICP = Host;
			RemotingConfiguration.Configure(RemotingSettings.ServerConfigFile, false);
			RemotingSettings.LoadClientConfigFile();
			Client = (IRemotingInterface)Activator.GetObject(typeof(IRemotingInterface), RemotingSettings.RemoteObjectURL);
		}

		[Fact]
		public void CommandsAndQueriesReachTheHost()
		{
			Client.SetGlobalVariableValue("Speed", 3);
			Assert.Equal(3, Client.GetGlobalVariableValue("Speed"));
			Client.LoadApplication("Plate1");
			List<string> applicationNames = new List<string>();
			Client.GetApplicationNames(ref applicationNames);
			Assert.Contains("Plate1", applicationNames);
			Client.WindowState = FormWindowState.Maximized;
			Assert.Equal(FormWindowState.Maximized, Client.WindowState);
			Assert.Same(Host.MaestroProjectClassFactory, Client.MaestroProjectClassFactory);
		}

		[Fact]
		public void ExecutionStatusReachesARegisteredSinkUntilUnregister()
		{
			BlockingCollection<string> received = new BlockingCollection<string>();
			// The handler runs on a remoting thread, so results are handed over through a blocking
			// queue with a timed wait.
			ExecutionEventSink sink = new ExecutionEventSink((errorCode, errorDescription) => received.Add(errorCode + " " + errorDescription));
			string status;
			sink.Register(Client);
			Client.AbortExecution();
			Assert.True(received.TryTake(out status, 5000));
			Assert.Equal("1 Execution aborted", status);
			sink.Unregister(Client);
			Client.AbortExecution();
			// Waits 500 ms for an event that must not come.
			Assert.False(received.TryTake(out status, 500));
		}

		[Fact]
		public void EditDoneReachesARegisteredSinkUntilUnregister()
		{
			BlockingCollection<string> received = new BlockingCollection<string>();
			EditDoneEventSink sink = new EditDoneEventSink(() => received.Add("EditDone"));
			string editDone;
			sink.Register(Client);
			Client.EnableDoneButton = true;
			Assert.True(received.TryTake(out editDone, 5000));
			sink.Unregister(Client);
			Client.EnableDoneButton = true;
			Assert.False(received.TryTake(out editDone, 500));
		}

		[Fact]
		public void ADisposedServerNoLongerRelaysTheHostsEvents()
		{
			MaestroRemoteServer server = new MaestroRemoteServer();
			int relayed = 0;
			server.ExecutionStatus += (errorCode, errorDescription) => relayed++;
			server.EditDone += () => relayed++;
			Host.ExecuteWorklist("Wash");
			Host.EnableDoneButton = true;
			// One ExecutionStatus from ExecuteWorklist plus one EditDone makes 2; after Dispose
			// the count stays 2.
			Assert.Equal(2, relayed);
			server.Dispose();
			Host.ExecuteWorklist("Wash");
			Host.EnableDoneButton = true;
			Assert.Equal(2, relayed);
		}

		[Fact]
		public void LoadMethodHandsTheClientACopyThatExecuteMethodPassesBack()
		{
			string[] names = { "Wet", "Volume", "Tips", "Liquid" };
			Client.SetGlobalVariableValue("Wet", true);
			Client.SetGlobalVariableValue("Volume", 50.5);
			Client.SetGlobalVariableValue("Tips", 8);
			Client.SetGlobalVariableValue("Liquid", "Water");
			IMethod method = null;
			Client.LoadMethod("Transfer", ref method);
			// Picks by name because other tests' global variables, such as Speed, also become
			// parameters.
			Func<string, IParameter> parameter = name => method.ParametersCollection.Single(p => p.NameOfParameter == name);

			Assert.Equal(new[] { "enumParamTypeBool True", "enumParamTypeDbl 50.5", "enumParamTypeInt 8", "enumParamTypeStr Water" },
				names.Select(name => parameter(name).TypeOfParameter + " " + parameter(name).ValueOfParameter));
			Assert.Equal(4, names.Select(name => parameter(name).IDOfParameter).Where(id => !string.IsNullOrEmpty(id)).Distinct().Count());

			parameter("Volume").ValueOfParameter = "75";
			// Editing the client's copy leaves the host at 50.5. ExecuteMethod turns "75" into
			// 75.0 because Volume holds a double.
			Assert.Equal(50.5, Client.GetGlobalVariableValue("Volume"));
			Client.ExecuteMethod(method);
			Assert.Equal(75.0, Client.GetGlobalVariableValue("Volume"));
		}

		[Fact]
		public void SettingsComeFromTheShippedFiles()
		{
			// These values come from the configuration files shipped beside the assembly, so
			// changing those files breaks this test.
			Assert.Equal("MaestroICP.exe", RemotingSettings.MaestroPath);
			Assert.Equal("tcp://127.0.0.1:8085/MaestroRemoteServer", RemotingSettings.RemoteObjectURL);
			Assert.Equal("tcp", RemotingSettings.Protocol);
			Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(RemotingSettings).Assembly.Location), "MaestroICP.exe.config"), RemotingSettings.ServerConfigFile);
			Assert.True(File.Exists(RemotingSettings.ServerConfigFile));
		}
	}
}
