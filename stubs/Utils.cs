// Stand-in for the application runtime that the project's code imports, which no registry serves:
// text and number helpers, collections, and the URL of a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;

namespace GeneXus.Utils
{
	public static class StringUtil
	{
		/// <summary>
		/// The number with that many decimals and "." whatever the culture, right-aligned to the width.
		/// </summary>
		public static string Str( decimal value, int length, int decimals )
		{
			return Math.Round( value, decimals, MidpointRounding.AwayFromZero ).ToString( "F" + decimals, CultureInfo.InvariantCulture ).PadLeft( length );
		}

		public static string Trim( string s )
		{
			return s.Trim( );
		}

		public static string RTrim( string s )
		{
			return s.TrimEnd( );
		}

		public static int StrCmp( string left, string right )
		{
			return string.CompareOrdinal( left, right );
		}

		/// <summary>
		/// The text escaped to stand between the quotes of a JSON string.
		/// </summary>
		public static string JSONEncode( string s )
		{
			return HttpUtility.JavaScriptStringEncode( s );
		}
	}

	public static class NumberUtil
	{
		/// <summary>
		/// The number in the text, read with the given decimal point; 0 where there is none.
		/// </summary>
		public static decimal Val( string s, string decimalPoint )
		{
			decimal value;
			return decimal.TryParse( s.Trim( ).Replace( decimalPoint, "." ), NumberStyles.Float, CultureInfo.InvariantCulture, out value ) ? value : 0;
		}
	}

	public static class GXUtil
	{
		public static string UrlEncode( string s )
		{
			return Uri.EscapeDataString( s );
		}

		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine( source + ": " + e );
		}
	}

	public class GxSimpleCollection<T> : List<T>
	{
		/// <summary>
		/// Adds the item at that position, counted from 1; 0 adds it at the end.
		/// </summary>
		public void Add( T item, int index )
		{
			if ( index == 0 )
			{
				Add( item );
			}
			else
			{
				Insert( index - 1, item );
			}
		}

		/// <summary>
		/// The items as a JSON array. A simple collection holds nothing but its items, so there is no
		/// state for includeState to add.
		/// </summary>
		public string ToJSonString( bool includeState )
		{
			List<string> items = new List<string>( );
			foreach ( T item in this )
			{
				items.Add( item is string ? "\"" + StringUtil.JSONEncode( item as string ) + "\"" : Convert.ToString( item, CultureInfo.InvariantCulture ) );
			}
			return "[" + string.Join( ",", items ) + "]";
		}
	}

	/// <summary>
	/// A collection of structured data of the named type; the type and its namespace would name it
	/// when serialized, which nothing here asks for.
	/// </summary>
	public class GXBaseCollection<T> : GxSimpleCollection<T>
	{
		public GXBaseCollection( GeneXus.Application.IGxContext context, string type, string nameSpace )
		{
		}
	}

	public static class GXDbFile
	{
		/// <summary>
		/// The file URL of a path on the local disk, the only storage that this stand-in knows; "" for "".
		/// </summary>
		public static string PathToUrl( string path, object storage )
		{
			return path.Length == 0 ? "" : new Uri( path ).AbsoluteUri;
		}
	}
}
