using System;

namespace MileVia.Shared.VariablesInterfaces
{
	public interface IVVariable
	{
		string Designation { get; }
		string ValueImage { get; }
		string ID { get; }
	}
}
