using System;

namespace RAMV.ExceptionHandler
{
	/// <summary>
	/// Thrown when the resource manager cannot be built; the inner exception tells why.
	/// </summary>
	public class ResourceManagerException : Exception
	{
		public ResourceManagerException( string sMessage, Exception oInner ) : base( sMessage, oInner )
		{
		}
	}
}
