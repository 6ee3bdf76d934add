/*
 * Loads localized text from a .resx file into a shared static table and serves it by key, with a
 * fallback text from the caller. GetInstance builds the single instance on first use. The
 * constructor reads the language id from the installation settings, then InitializeResourceList
 * picks the matching .resx file and copies every entry into the table. LanguageSupport changes the
 * language and clears the table, so the next GetResourceString call reloads it in the new
 * language.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using RAMV.ExceptionHandler;


namespace RAMV
{
	/// <summary>
	/// Values are Windows locale identifiers, so the stored LangId can be a number such as 1036 for
	/// French.
	/// </summary>
	public enum Languages{English = 1033, 
						  Spanish = 1034, 
						  Swedish = 1053, 
						  French = 1036, 
						  German = 1031,
						  Italian = 1040,
						  Greek	= 1032,
						  Norwegian =1044,
						  Polish	=1045,
						  Portuguese = 2070, 
						  Russian =1049,
						  Czech = 1029,
						  Danish = 1030,
						  Dutch = 1043,
						  Hungarian = 1038,
						  Turkish = 1055
					     };
	#region public interface IResource

	public class CResourceManger
	{
		#region private
        private CResourceManger()
		{
			GlobalSettings.CIni oSettings = new GlobalSettings.CIni ("RPS.sys");
			string strLangId = oSettings.IniReadValue("Installation", "LangId");
			// Enum.Parse accepts a member name or a number; a number outside the enum, such as
			// 1041, parses without error and reaches the default case, giving English, while any
			// other text throws and GetInstance wraps it.
			Languages oLang = (Languages) Enum.Parse( typeof(Languages), strLangId );
			switch (oLang)
			{
				case Languages.English:
					sm_Language = Languages.English;
					break;
				case Languages.Spanish:
					sm_Language = Languages.Spanish;
					break;
				case Languages.Swedish:
					sm_Language = Languages.Swedish;
					break;
				case Languages.French:
					sm_Language = Languages.French;
					break;
				case Languages.German:
					sm_Language = Languages.German;
					break;
				case Languages.Italian:
					sm_Language = Languages.Italian;
					break;
				case Languages.Greek:
					sm_Language = Languages.Greek;
					break;
				case Languages.Polish:
					sm_Language = Languages.Polish;
					break;
				case Languages.Portuguese:
					sm_Language = Languages.Portuguese;
					break;
				case Languages.Russian:
					sm_Language = Languages.Russian;
					break;
				case Languages.Czech:
					sm_Language = Languages.Czech;
					break;
				case Languages.Danish:
					sm_Language = Languages.Danish;
					break;
				case Languages.Dutch:
					sm_Language = Languages.Dutch;
					break;
				case Languages.Hungarian:
					sm_Language = Languages.Hungarian;
					break;
				case Languages.Turkish:
					sm_Language = Languages.Turkish;
					break;
				case Languages.Norwegian:
					sm_Language = Languages.Norwegian;
					break;
				default:
					sm_Language = Languages.English;
					break;
			}
			oResourceList = new Hashtable();
		}

		/// <summary>
		/// Reads the file for the current static language, not a language passed in, so
		/// LanguageSupport must set sm_Language before this runs.
		/// </summary>
		private void InitializeResourceList()
		{
			string strResxFile = "\\RAMVMain.resx";
			switch (sm_Language)
			{
				case Languages.English:
					strResxFile = "\\RAMVMain.resx"; 
					break;
				case Languages.Spanish:
					strResxFile = "\\RAMVMain_Spanish.resx"; 
					break;
				case Languages.Swedish:
					strResxFile = "\\RAMVMain_Swedish.resx"; 
					break;
				case Languages.French:
					strResxFile = "\\RAMVMain_French.resx"; 
					break;
				case Languages.German:
					strResxFile = "\\RAMVMain_German.resx"; 
					break;
				case Languages.Italian:
					strResxFile = "\\RAMVMain_Italian.resx"; 
					break;
				case Languages.Greek:
					strResxFile = "\\RAMVMain_Greek.resx"; 
					break;
				case Languages.Portuguese:
					strResxFile = "\\RAMVMain_Portuguese.resx";
					break;
				case Languages.Polish:
					strResxFile = "\\RAMVMain_Polish.resx";
					break;
				case Languages.Russian:
					strResxFile = "\\RAMVMain_Russian.resx";
					break;
				case Languages.Czech:
					strResxFile = "\\RAMVMain_Czech.resx";
					break;
				case Languages.Danish:
					strResxFile = "\\RAMVMain_Danish.resx";
					break;
				case Languages.Dutch:
					strResxFile = "\\RAMVMain_Dutch.resx";
					break;
				case Languages.Hungarian:
					strResxFile = "\\RAMVMain_Hungarian.resx";
					break;
				case Languages.Turkish:
					strResxFile = "\\RAMVMain_Turkish.resx";
					break;
				case Languages.Norwegian:
					strResxFile = "\\RAMVMain_Norwegian.resx";
					break;	
			}

			// A missing localized file falls back to the base English file, so a language can be
			// offered before its translation ships.
			if ( !System.IO.File.Exists( GlobalSettings.CGlobalSettings.GetResxFolder() + strResxFile ) )
			{
				strResxFile = "\\RAMVMain.resx";
			}

			ResXResourceReader resXRes = new ResXResourceReader( GlobalSettings.CGlobalSettings.GetResxFolder() +  strResxFile );
			try
			{
				IDictionaryEnumerator dictEnum = resXRes.GetEnumerator();
				// A fresh table replaces the old one; each value is cast to string, so a
				// non-string resource throws, and the finally block still closes the reader.
				oResourceList = new Hashtable();
				while(dictEnum.MoveNext())
				{
					oResourceList.Add((string)dictEnum.Key, (string)dictEnum.Value);
				}
			}
			finally
			{
				resXRes.Close();
			}
		}
		#endregion

		#region public
		/// <summary>
		/// On any failure the instance is reset to null before rethrowing, so a later call retries
		/// construction instead of returning a half-built object.
		/// </summary>
		public static CResourceManger GetInstance()
		{
			try
			{
				if( sm_oResourceManger == null )
				{
					sm_oResourceManger = new CResourceManger();
					sm_oResourceManger.InitializeResourceList();
				}
			}
			catch( Exception e )
			{
				sm_oResourceManger = null;
				throw new ResourceManagerException( "Resource Manager Failed", e );
			}
			
			return sm_oResourceManger;
		}
		/// <summary>
		/// A null table means LanguageSupport cleared it, so it is reloaded here; a missing key or
		/// any exception returns sDefaultText, e.g. an absent key "Title" yields the caller's
		/// default.
		/// </summary>
		public string GetResourceString( string sResourceKey, string sDefaultText ) 
		{
			
			string sValue = "";
			try
			{
				if (oResourceList == null)
				{
					InitializeResourceList();
				}
				sValue = (string)oResourceList[sResourceKey];
				
				if( sValue == null )
				{
					sValue = sDefaultText;
				}

			}
			catch
			{
				sValue = sDefaultText;
			}
			return sValue;
		}

		/// <summary>
		/// Only clears the table; the reload happens lazily on the next GetResourceString call.
		/// </summary>
		public static void LanguageSupport( Languages eLanguage )
		{
			sm_Language = eLanguage;
			oResourceList = null;
		}		
		#endregion

		#region Private Data Members

		/// <summary>
		/// All three fields are static, so every caller shares one table and one language.
		/// </summary>
		private static CResourceManger sm_oResourceManger = null;
		private static Hashtable oResourceList = null;
		private static Languages sm_Language= Languages.English;

		#endregion
	}

	#endregion
}
