// Stand-in for the application runtime that the project's code imports, which no registry serves:
// data stores read from App.config, and the provider that runs a helper's cursors on SQLite, which
// here replaces the application's database server.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.IO;
using GeneXus.Application;
using Mono.Data.Sqlite;

namespace GeneXus.Data
{
	public interface IGxDataStore
	{
		IDbConnection Connection { get; }
	}

	/// <summary>
	/// A SQLite file, opened when a cursor first needs it.
	/// </summary>
	public class GxDataStore : IGxDataStore
	{
		private readonly string name;
		private readonly string file;
		private SqliteConnection connection;

		public GxDataStore( string name, string file )
		{
			this.name = name;
			this.file = file;
		}

		public IDbConnection Connection
		{
			get
			{
				if ( file == null )
				{
					throw new InvalidOperationException( "Data store " + name + " has no setting " + DataStoreUtil.SettingPrefix + name + " in App.config" );
				}
				if ( connection == null )
				{
					connection = new SqliteConnection( "Data Source=" + file );
					connection.Open( );
				}
				return connection;
			}
		}

		public void Close( )
		{
			if ( connection != null )
			{
				connection.Close( );
				connection = null;
			}
		}
	}

	public static class DataStoreUtil
	{
		public const string SettingPrefix = "DataStore-";

		/// <summary>
		/// Loads a data store for each appSettings key "DataStore-name" of the program's App.config, whose
		/// value is the path of its SQLite file, relative to the program's folder.
		/// </summary>
		public static void LoadDataStores( IGxContext context )
		{
			NameValueCollection settings = ConfigurationManager.AppSettings;
			foreach ( string key in settings.AllKeys )
			{
				if ( key.StartsWith( SettingPrefix ) )
				{
					string name = key.Substring( SettingPrefix.Length );
					string file = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, settings[key] );
					((GxContext)context).DataStores[name] = new GxDataStore( name, file );
				}
			}
		}
	}
}

namespace GeneXus.Data.NTier
{
	/// <summary>
	/// What a procedure's data store helper tells its provider: the SQL of each cursor, and how the
	/// current row fills that cursor's buffers.
	/// </summary>
	public interface IDataStoreHelper
	{
		string getCursorSql( int cursor );
		void getResults( int cursor, IDataRecord row, Object[] buffers );
	}

	public interface IDataStoreProvider
	{
		void execute( int cursor, Object[] parms );
		int getStatus( int cursor );
		void close( int cursor );
	}

	/// <summary>
	/// Runs the helper's cursors on the Default data store. getStatus is 101 when there was no row.
	/// </summary>
	public class DataStoreProvider : IDataStoreProvider
	{
		private readonly IGxContext context;
		private readonly IDataStoreHelper helper;
		private readonly Object[][] buffers;
		private readonly IDataReader[] readers;
		private readonly int[] status;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			readers = new IDataReader[buffers.Length];
			status = new int[buffers.Length];
		}

		/// <summary>
		/// parms holds a (null flag, value) pair for each parameter of the cursor's SQL, in order.
		/// </summary>
		public void execute( int cursor, Object[] parms )
		{
			close( cursor );
			using ( IDbCommand command = context.GetDataStore( "Default" ).Connection.CreateCommand( ) )
			{
				command.CommandText = helper.getCursorSql( cursor );
				for ( int i = 0; i < parms.Length; i += 2 )
				{
					IDbDataParameter parameter = command.CreateParameter( );
					parameter.Value = (bool)parms[i] ? DBNull.Value : parms[i + 1];
					command.Parameters.Add( parameter );
				}
				readers[cursor] = command.ExecuteReader( );
			}
			status[cursor] = readers[cursor].Read( ) ? 0 : 101;
			if ( status[cursor] == 0 )
			{
				helper.getResults( cursor, readers[cursor], buffers[cursor] );
			}
		}

		public int getStatus( int cursor )
		{
			return status[cursor];
		}

		public void close( int cursor )
		{
			if ( readers[cursor] != null )
			{
				readers[cursor].Dispose( );
				readers[cursor] = null;
			}
		}
	}
}
