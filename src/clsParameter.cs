using System;
using MileVia.Maestro.MaestroProjectInterfaces;
using MileVia.Maestro.MaestroRemotingInterfaces;
using MileVia.Shared.VariablesInterfaces;

namespace MileVia.Maestro.MaestroRemoting
{
	/// <summary>
	/// Serializable so parameters travel by value together with their owning method.
	/// </summary>
	[Serializable]
	public class clsParameter : IParameter
	{
		enumTypeOfParameter _typeOfParameter;
		string _valueOfParameter;
		string _nameOfParameter;
		string _variableID;

		#region IParameter Members

		public string IDOfParameter
		{
			get { return _variableID; }
		}

		public enumTypeOfParameter TypeOfParameter
		{
			get { return _typeOfParameter; }
		}

		public string ValueOfParameter
		{
			get { return _valueOfParameter; }
			set { _valueOfParameter = value; }
		}

		public string NameOfParameter
		{
			get { return _nameOfParameter; }
		}

		/// <summary>
		/// Takes name, value image and ID from the variable, so the variable must implement
		/// IVVariable or the cast throws.
		/// </summary>
		public void AttachVariables(ISpecificVariable specificVar, IVariable variable)
		{
			_nameOfParameter = ((IVVariable)variable).Designation;

			// A variable type outside these four leaves _typeOfParameter unchanged, which on a new
			// parameter is the enum's default value.
			switch (specificVar.TypeOfVariable)
			{
				case enumTypeOfVariables.enumVarTypeBool: _typeOfParameter = enumTypeOfParameter.enumParamTypeBool; break;
				case enumTypeOfVariables.enumVarTypeDouble: _typeOfParameter = enumTypeOfParameter.enumParamTypeDbl; break;
				case enumTypeOfVariables.enumVarTypeInt: _typeOfParameter = enumTypeOfParameter.enumParamTypeInt; break;
				case enumTypeOfVariables.enumVarTypeString: _typeOfParameter = enumTypeOfParameter.enumParamTypeStr; break;
			}

			_valueOfParameter = ((IVVariable)variable).ValueImage;
			_variableID = ((IVVariable)variable).ID;
		}

		#endregion
	}
}
