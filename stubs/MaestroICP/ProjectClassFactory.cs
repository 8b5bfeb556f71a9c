// Stand-in for the host program's project class factory.
using System;
using MileVia.Maestro.MaestroProjectInterfaces;

namespace MileVia.Maestro.MaestroICP
{
	public class ProjectClassFactory : MarshalByRefObject, IMaestroProjectClassFactory
	{
	}
}
