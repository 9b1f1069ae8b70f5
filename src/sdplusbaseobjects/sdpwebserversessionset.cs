/*
 * Stores a string in the web session under a given key, unchanged. sdpwebserversessionset gets the
 * session in initialize and writes key and value in executePrivate, either synchronously through
 * execute or on a thread-pool worker through executeSubmit. sdpwebserversessionset_services
 * exposes it as a JSON POST endpoint that checks the request headers, accepts only keys beginning
 * with "&", and runs the procedure on the service's context.
 */
using System;
using System.Threading;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
namespace GeneXus.Programs.sdplusbaseobjects
{
	public class sdpwebserversessionset : GXProcedure
	{
		public sdpwebserversessionset( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		public sdpwebserversessionset( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_ParameterKey ,
							 string aP1_ParameterValue )
		{
			this.AV8ParameterKey = aP0_ParameterKey;
			this.AV9ParameterValue = aP1_ParameterValue;
			initialize();
			executePrivate();
		}

		public void executeSubmit( string aP0_ParameterKey ,
								   string aP1_ParameterValue )
		{
			sdpwebserversessionset objsdpwebserversessionset;
			objsdpwebserversessionset = new sdpwebserversessionset();
			// The queued instance gets its own context, configured from this one by
			// SetSubmitInitialConfig, and the key and value are set on it before it is queued.
			objsdpwebserversessionset.AV8ParameterKey = aP0_ParameterKey;
			objsdpwebserversessionset.AV9ParameterValue = aP1_ParameterValue;
			objsdpwebserversessionset.context.SetSubmitInitialConfig(context);
			objsdpwebserversessionset.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objsdpwebserversessionset);
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((sdpwebserversessionset)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Upgrades for Test", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The value is stored exactly as given, with no trimming or number formatting.
			AV10WebSession.Set(AV8ParameterKey, AV9ParameterValue);
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			// Bound here, so execute and executeSubmit both call initialize before executePrivate
			// writes to it.
			AV10WebSession = context.GetSession();
			context.Gx_err = 0 ;
		}

		private string AV8ParameterKey ;
		private string AV9ParameterValue ;
		private IGxSession AV10WebSession ;
	}

	[ServiceContract(Namespace = "GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionset_services")]
	[ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
	[AspNetCompatibilityRequirementsAttribute(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class sdpwebserversessionset_services : GxRestService
	{
		[OperationContract]
		[WebInvoke(Method = "POST" ,BodyStyle = WebMessageBodyStyle.Wrapped ,ResponseFormat = WebMessageFormat.Json ,UriTemplate = "/")]

		public void execute( string ParameterKey ,
                             string ParameterValue )
		{
			try
			{
				if ( ! ProcessHeaders("sdpwebserversessionset") )
				{
					return  ;
				}
				// A client sets only the "&..." variables that screens share with it; the server's own
				// session keys stay out of its reach.
				if ( ! ParameterKey.StartsWith( "&", StringComparison.Ordinal ) )
				{
					// The exception is caught below and sent back through WebException, so nothing
					// is written to the session.
					throw new ArgumentException( "A client may not set the session key " + ParameterKey );
				}
				sdpwebserversessionset worker = new sdpwebserversessionset(context);
				// With RunAsMain false, the worker's cleanup leaves the service's connections open
				// for its own Cleanup.
				worker.IsMain = RunAsMain;
				worker.execute( ParameterKey,  ParameterValue );
				worker.cleanup( );
			}
			catch ( Exception e )
			{
				WebException(e);
			}
			finally
			{
				Cleanup();
			}
		}

	}

}
