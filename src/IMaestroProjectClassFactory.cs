using System;

namespace MileVia.Maestro.MaestroProjectInterfaces
{
	public interface IMaestroProjectClassFactory
	{
	}
}
