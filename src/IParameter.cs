using System;
using MileVia.Maestro.MaestroProjectInterfaces;

namespace MileVia.Maestro.MaestroRemotingInterfaces
{
	public enum enumTypeOfParameter
	{
		enumParamTypeBool,
		enumParamTypeDbl,
		enumParamTypeInt,
		enumParamTypeStr
	}

	public interface IParameter
	{
		string IDOfParameter { get; }
		enumTypeOfParameter TypeOfParameter { get; }
		/// <summary>
		/// Held as text for every type; TypeOfParameter tells how to read it.
		/// </summary>
		string ValueOfParameter { get; set; }
		string NameOfParameter { get; }
		void AttachVariables(ISpecificVariable specificVar, IVariable variable);
	}
}
