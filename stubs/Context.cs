// Stand-in for the application runtime that the project's code imports, which no registry serves:
// the context of a request (its data stores, the theme and the theme's images) and the web session.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using GeneXus.Data;

namespace GeneXus.Application
{
	public interface IGxSession
	{
		string Get( string key );
		void Set( string key, string value );
	}

	/// <summary>
	/// The server session of the one client that the host serves: one store for the whole process,
	/// shared by every context and safe across threads.
	/// </summary>
	public class GxWebSession : IGxSession
	{
		internal static readonly GxWebSession Current = new GxWebSession( );
		private readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string>( );

		public string Get( string key )
		{
			string value;
			return values.TryGetValue( key, out value ) ? value : "";
		}

		public void Set( string key, string value )
		{
			values[key] = value;
		}
	}

	public interface IGxContext
	{
		short Gx_err { get; set; }
		IGxDataStore GetDataStore( string name );
		IGxSession GetSession( );
		void CloseConnections( );
		void SetSubmitInitialConfig( IGxContext callerContext );
		void SetDefaultTheme( string theme );
		string GetTheme( );
		string GetImagePath( string id, string kbId, string theme );
	}

	public class GxContext : IGxContext
	{
		internal readonly Dictionary<string, GxDataStore> DataStores = new Dictionary<string, GxDataStore>( );
		private string theme = "";

		public short Gx_err { get; set; }

		/// <summary>
		/// The data store that DataStoreUtil.LoadDataStores loaded under that name. One with no setting
		/// is handed out all the same, and fails only when a cursor needs its connection.
		/// </summary>
		public IGxDataStore GetDataStore( string name )
		{
			GxDataStore dataStore;
			return DataStores.TryGetValue( name, out dataStore ) ? dataStore : new GxDataStore( name, null );
		}

		public IGxSession GetSession( )
		{
			return GxWebSession.Current;
		}

		public void CloseConnections( )
		{
			foreach ( GxDataStore dataStore in DataStores.Values )
			{
				dataStore.Close( );
			}
		}

		public void SetSubmitInitialConfig( IGxContext callerContext )
		{
			theme = callerContext.GetTheme( );
		}

		public void SetDefaultTheme( string theme )
		{
			this.theme = theme;
		}

		public string GetTheme( )
		{
			return theme;
		}

		/// <summary>
		/// The file named by the image id in the theme's folder, Resources/theme/ in the program's folder;
		/// "" where there is none. The program has one set of images, so kbId picks nothing.
		/// </summary>
		public string GetImagePath( string id, string kbId, string theme )
		{
			string folder = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Resources", theme );
			string[] files = Directory.Exists( folder ) ? Directory.GetFiles( folder, id + ".*" ) : new string[0];
			return files.Length > 0 ? files[0] : "";
		}
	}
}
