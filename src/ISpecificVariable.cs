using System;

namespace MileVia.Maestro.MaestroProjectInterfaces
{
	/// <summary>
	/// Same order as enumTypeOfParameter, so matching kinds share values 0 to 3.
	/// </summary>
	public enum enumTypeOfVariables
	{
		enumVarTypeBool,
		enumVarTypeDouble,
		enumVarTypeInt,
		enumVarTypeString
	}

	public interface ISpecificVariable
	{
		enumTypeOfVariables TypeOfVariable { get; }
	}
}
