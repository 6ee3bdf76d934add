using System;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// Where the program's files lie.
	/// </summary>
	public class CGlobalSettings
	{
		/// <summary>
		/// The folder of the RAMVMain*.resx files: the current directory, the one RPS.sys is read
		/// from, without a trailing separator.
		/// </summary>
		public static string GetResxFolder()
		{
			return Environment.CurrentDirectory;
		}
	}
}
