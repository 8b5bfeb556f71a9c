// Stand-in for the host program MaestroICP.exe: it does the host's part in publishing
// MaestroRemoteServer and no more.
using System;
using System.Runtime.Remoting;
using MileVia.Maestro.MaestroRemoting;

namespace MileVia.Maestro.MaestroICP
{
	class Program
	{
		static void Main(string[] args)
		{
			RemotingInterface maestroICP = new RemotingInterface();
			MaestroRemoteServer.MaestroICP = maestroICP;
			RemotingConfiguration.Configure(RemotingSettings.ServerConfigFile, false);
			Console.WriteLine("ready");
			maestroICP.WaitForShutdown();
		}
	}
}
