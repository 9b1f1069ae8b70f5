// The start: does the web host's part and no more. It reads one request a line from standard
// input, calls the object with the request's values and prints what comes back.
using System;
using System.Globalization;
using System.Reflection;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Programs.sdplusbaseobjects;

namespace PortalCorredores.Example
{
	/// <summary>
	/// Each line of standard input is one request: the first word picks the object to call, and the
	/// remaining words are its arguments. Requests are served one after another until input ends.
	/// </summary>
	public static class Program
	{
		public static void Main( )
		{
			string line;
			while ( ( line = Console.ReadLine( ) ) != null )
			{
				// The line is split on single spaces, so two spaces in a row yield an empty word,
				// and that empty word counts as an argument.
				string[] words = line.Trim( ).Split( ' ' );
				try
				{
					Serve( words );
				}
				catch ( Exception e )
				{
					// When a request throws, the error is reported with its line on standard error
					// and the loop goes on. A missing word or a number that does not parse are
					// examples.
					Console.Error.WriteLine( line + ": " + e.Message );
				}
			}
		}

		private static void Serve( string[] words )
		{
			switch ( words[0] )
			{
				case "leveldetail":
					// The three arguments are CorredorId as a long, ContratanteRut as text, and
					// gxid as an int, all parsed with the invariant culture.
					SdtPortalCorredorCuotas_Level_DetailSdt sdt = new portalcorredorcuotas_level_detail( ).executeUdp( long.Parse( words[1], CultureInfo.InvariantCulture ), words[2], int.Parse( words[3], CultureInfo.InvariantCulture ) );
					// Each property of the returned SDT is printed on its own line.
					Console.WriteLine( string.Join( Environment.NewLine, Fields( sdt ) ) );
					break;
				case "gauge":
					Console.WriteLine( new sdpgetradialgaugewhite( ).executeUdp( short.Parse( words[1], CultureInfo.InvariantCulture ) ) );
					break;
				case "products":
					foreach ( SdtSDPProductData product in new sdpproductslistdp( ).executeUdp( ) )
					{
						Console.WriteLine( string.Join( " | ", Fields( product ) ) );
					}
					break;
				case "sessionset":
				case "sessionnumset":
					// Everything after the key is joined back with single spaces, so "sessionset k
					// a b" stores "a b". A request with only a key joins zero words, which gives
					// "".
					string value = string.Join( " ", words, 2, words.Length - 2 );
					if ( words[0] == "sessionset" )
					{
						new sdpwebserversessionset_services( ).execute( words[1], value );
					}
					else
					{
						new sdpwebserversessionnumset_services( ).execute( words[1], value );
					}
					// A fresh GxContext still reaches the stored value, because every context
					// returns the same process-wide session. A key that the service did not store
					// reads as "".
					Console.WriteLine( words[1] + " = " + new GxContext( ).GetSession( ).Get( words[1] ) );
					break;
				default:
					Console.Error.WriteLine( "requests: leveldetail <CorredorId> <ContratanteRut> <gxid> | gauge <value> | products | sessionset <key> <value> | sessionnumset <key> <value>" );
					break;
			}
		}

		/// <summary>
		/// Each gxTpr_ property of the object, as "Name: value".
		/// </summary>
		private static string[] Fields( object sdt )
		{
			// Fields cuts the first "gxTpr_".Length characters from every property name, whatever
			// they are. For example, gxTpr_Corredorid holding 7 gives "Corredorid: 7".
			PropertyInfo[] properties = sdt.GetType( ).GetProperties( );
			string[] fields = new string[properties.Length];
			for ( int i = 0; i < properties.Length; i++ )
			{
				fields[i] = properties[i].Name.Substring( "gxTpr_".Length ) + ": " + properties[i].GetValue( sdt );
			}
			return fields;
		}
	}
}
