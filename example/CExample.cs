using System;
using RAMV.ExceptionHandler;

namespace RAMV.Example
{
	/// <summary>
	/// Example.exe [--lang LangId] KEY...: prints "KEY: text" for each key, then, with --lang,
	/// switches to that language and prints them again.
	/// </summary>
	public class CExample
	{
		public static int Main( string[] args )
		{
			int iFirstKey = ( args.Length > 1 && args[0] == "--lang" ) ? 2 : 0;
			CResourceManger oManager;
			try
			{
				oManager = CResourceManger.GetInstance();
			}
			catch( ResourceManagerException e )
			{
				Console.WriteLine( e.Message + ": " + e.InnerException.Message );
				return 1;
			}
			PrintKeys( oManager, args, iFirstKey );
			if( iFirstKey == 2 )
			{
				CResourceManger.LanguageSupport( (Languages) int.Parse( args[1] ) );
				PrintKeys( oManager, args, iFirstKey );
			}
			return 0;
		}

		private static void PrintKeys( CResourceManger oManager, string[] args, int iFirstKey )
		{
			for( int i = iFirstKey; i < args.Length; i++ )
			{
				Console.WriteLine( args[i] + ": " + oManager.GetResourceString( args[i], args[i] ) );
			}
		}
	}
}
