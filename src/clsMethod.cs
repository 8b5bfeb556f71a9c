using System;
using System.Collections.Generic;
using MileVia.Maestro.MaestroProjectInterfaces;
using MileVia.Maestro.MaestroRemotingInterfaces;

namespace MileVia.Maestro.MaestroRemoting
{
	/// <summary>
	/// Serializable so a method crosses the remoting boundary by value; the client works on its own
	/// copy, and changes reach the server only when the copy is passed back.
	/// </summary>
	[Serializable]
	public class clsMethod : IMethod
	{
		string m_MethodId;
		string m_MethodName;

		IVariablesPool m_DeckVariablesPool;
		List<IParameter> m_ParametersCollection;

		public string MethodName
		{
			get { return m_MethodName; }
		}

		public string MethodName_Let
		{
			set { m_MethodName = value; }
		}

		public string MethodId_Let
		{
			set { m_MethodId = value; }
		}

		string IMethod.MethodID_Let
		{
			set { MethodId_Let = value; }
		}

		public string MethodId
		{
			get { return m_MethodId; }
		}

		string IMethod.MethodID
		{
			get { return MethodId; }
		}

		public IVariablesPool DeckVariables
		{
			get { return m_DeckVariablesPool; }
			set { m_DeckVariablesPool = value; }
		}

		/// <summary>
		/// The returned object is the same clsParameter that was stored, so edits to its value
		/// change the collection entry.
		/// </summary>
		public object Add(ref IVariable Variable, ref ISpecificVariable Specific)
		{
			clsParameter parameter = new clsParameter();
			parameter.AttachVariables(Specific, Variable);
			m_ParametersCollection.Add(parameter);

			return parameter;
		}

		public List<IParameter> ParametersCollection
		{
			get
			{
				return m_ParametersCollection;
			}
		}

		/// <summary>
		/// The list is created here so Add and ParametersCollection never see null.
		/// </summary>
		public clsMethod()
		{
			m_ParametersCollection = new List<IParameter>();
		}
	}
}
