/*
 * Tests build resx tables for the current directory, write an RPS.sys, clear the resource manager
 * singleton by reflection and then check which table's text it returns, including after a language
 * switch and after a failed load.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using RAMV.ExceptionHandler;
using Xunit;

namespace RAMV.Tests
{
	/// <summary>
	/// Each test runs in a fresh current directory that holds its own tables, and reloads the
	/// singleton from the RPS.sys that it writes there, in which another section has a LangId
	/// too. One class, so the tests run one at a time.
	/// </summary>
	public class CResourceMangerTests
	{
		public CResourceMangerTests()
		{
			string strFolder = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
			Directory.CreateDirectory( strFolder );
			// The tables must sit in the current directory, since CGlobalSettings.GetResxFolder
			// returns it.
			Directory.SetCurrentDirectory( strFolder );
			WriteTable( "RAMVMain.resx", "Hello" );
			WriteTable( "RAMVMain_Swedish.resx", "Hej" );
			WriteTable( "RAMVMain_Spanish.resx", "Hola" );
		}

		private static void WriteTable( string strFile, string strHello )
		{
			ResXResourceWriter oWriter = new ResXResourceWriter( strFile );
			oWriter.AddResource( "Hello", strHello );
			oWriter.Close();
		}

		private static CResourceManger Load( string strLangId )
		{
			// The LangId under [Other] comes first, so a test only passes if the [Installation]
			// value is the one used.
			File.WriteAllText( "RPS.sys", "[Other]\r\nLangId=1034\r\n[Installation]\r\nLangId=" + strLangId + "\r\n" );
			// Nulls the private static singleton field so each Load rebuilds from the RPS.sys just
			// written.
			typeof( CResourceManger ).GetField( "sm_oResourceManger", BindingFlags.NonPublic | BindingFlags.Static ).SetValue( null, null );
			return CResourceManger.GetInstance();
		}

		[Fact]
		public void LoadsTheTableOfTheLangIdInInstallation()
		{
			// The padded " 1053 " must still pick the Swedish table, and 1036, with no table of
			// its own here, falls back to RAMVMain.resx.
			Assert.Equal( "Hej", Load( " 1053 " ).GetResourceString( "Hello", "" ) );
			Assert.Equal( "Hello", Load( "1036" ).GetResourceString( "Hello", "" ) );
		}

		[Fact]
		public void GivesTheTextOrTheDefault()
		{
			CResourceManger oManager = Load( "1053" );
			Assert.Equal( "Hej", oManager.GetResourceString( "Hello", "x" ) );
			Assert.Equal( "x", oManager.GetResourceString( "Missing", "x" ) );
		}

		[Fact]
		public void LanguageSupportReloadsInTheNewLanguage()
		{
			CResourceManger oManager = Load( "1053" );
			Assert.Equal( "Hej", oManager.GetResourceString( "Hello", "" ) );
			CResourceManger.LanguageSupport( Languages.Spanish );
			Assert.Equal( "Hola", oManager.GetResourceString( "Hello", "" ) );
		}

		[Fact]
		public void EmptyLangIdThrowsUntilRpsSysIsMended()
		{
			Assert.Throws<ResourceManagerException>( delegate { Load( "" ); } );
			// There is no reset before GetInstance here, so after a failed load the next call must
			// still read the mended file.
			File.WriteAllText( "RPS.sys", "[Installation]\r\nLangId=1033\r\n" );
			Assert.Equal( "Hello", CResourceManger.GetInstance().GetResourceString( "Hello", "" ) );
		}
	}
}
