// Stand-in for the application runtime that the project's code imports, which no registry serves:
// the base of every procedure, and of the REST services that a web host would serve.
using System;
using System.Globalization;
using System.Threading;
using GeneXus.Application;

namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		protected IGxContext context;

		/// <summary>
		/// True when the procedure owns its context, and so closes its connections in cleanup.
		/// </summary>
		public bool IsMain;

		public abstract void cleanup( );

		public abstract void initialize( );

		/// <summary>
		/// The host goes on serving requests after a procedure ends, so there is nothing more to end.
		/// </summary>
		protected void exitApplication( )
		{
		}

		/// <summary>
		/// Wraps the callback so that it runs under the caller's culture, on whatever thread runs it.
		/// </summary>
		protected WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			return delegate( object state )
			{
				CultureInfo threadCulture = Thread.CurrentThread.CurrentCulture;
				Thread.CurrentThread.CurrentCulture = culture;
				try
				{
					callback( state );
				}
				finally
				{
					Thread.CurrentThread.CurrentCulture = threadCulture;
				}
			};
		}
	}
}

namespace GeneXus.Http
{
	/// <summary>
	/// A REST service object: the host makes one per request, with a context of its own.
	/// </summary>
	public class GxRestService
	{
		protected IGxContext context = new GxContext( );

		/// <summary>
		/// The worker runs in this service's own context, so it may close its connections.
		/// </summary>
		protected bool RunAsMain = true;

		/// <summary>
		/// The host here sends no headers that could turn a request away.
		/// </summary>
		protected bool ProcessHeaders( string serviceName )
		{
			return true;
		}

		/// <summary>
		/// A real host would answer the request with the error; this one writes it to standard error.
		/// </summary>
		protected void WebException( Exception e )
		{
			Console.Error.WriteLine( e );
		}

		protected void Cleanup( )
		{
			context.CloseConnections( );
		}
	}
}
