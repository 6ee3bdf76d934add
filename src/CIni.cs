using System;
using System.IO;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// Reads values from an INI settings file.
	/// </summary>
	public class CIni
	{
		#region public
		public CIni( string strPath )
		{
			m_strPath = strPath;
		}

		/// <summary>
		/// Returns the trimmed value of sKey in [sSection], or "" when the key is not there.
		/// </summary>
		public string IniReadValue( string sSection, string sKey )
		{
			string strSection = "";
			foreach( string strLine in File.ReadAllLines( m_strPath ) )
			{
				string strText = strLine.Trim();
				int iEquals = strText.IndexOf( '=' );
				if( strText.StartsWith( "[" ) && strText.EndsWith( "]" ) )
				{
					strSection = strText.Substring( 1, strText.Length - 2 ).Trim();
				}
				else if( iEquals > 0 && String.Compare( strSection, sSection, true ) == 0
					&& String.Compare( strText.Substring( 0, iEquals ).Trim(), sKey, true ) == 0 )
				{
					return strText.Substring( iEquals + 1 ).Trim();
				}
			}
			return "";
		}
		#endregion

		#region Private Data Members

		private string m_strPath;

		#endregion
	}
}
