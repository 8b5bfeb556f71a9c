using System;
using System.Collections.Generic;

namespace MileVia.Maestro.MaestroRemotingInterfaces
{
	public interface IMethod
	{
		string MethodID { get; }
		string MethodID_Let { set; }
		string MethodName { get; }
		List<IParameter> ParametersCollection { get; }
	}
}
