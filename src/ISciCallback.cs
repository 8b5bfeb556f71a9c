using System;

namespace MileVia.Shared.GeneralInterfaces
{
	public interface ISciCallback
	{
	}
}
