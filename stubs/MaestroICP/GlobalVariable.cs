// Stand-in for a global variable of the host program: a name, a number and a value.
using System;
using System.Globalization;
using MileVia.Maestro.MaestroProjectInterfaces;
using MileVia.Shared.VariablesInterfaces;

namespace MileVia.Maestro.MaestroICP
{
	public class GlobalVariable : IVariable, ISpecificVariable, IVVariable
	{
		string _designation;
		string _id;

		public GlobalVariable(string designation, int id)
		{
			_designation = designation;
			_id = id.ToString(CultureInfo.InvariantCulture);
		}

		public object Value { get; set; }

		public string Designation
		{
			get { return _designation; }
		}

		public string ValueImage
		{
			get { return Convert.ToString(Value, CultureInfo.InvariantCulture); }
		}

		public string ID
		{
			get { return _id; }
		}

		public enumTypeOfVariables TypeOfVariable
		{
			get
			{
				if (Value is bool) return enumTypeOfVariables.enumVarTypeBool;
				if (Value is double) return enumTypeOfVariables.enumVarTypeDouble;
				if (Value is int) return enumTypeOfVariables.enumVarTypeInt;
				return enumTypeOfVariables.enumVarTypeString;
			}
		}
	}
}
