using System;

namespace MileVia.Maestro.MaestroProjectInterfaces
{
	public interface IVariablesPool
	{
	}
}
