/*
 * Stores a decimal in the web session as text under a given key. The procedure class fetches the
 * current session in initialize and, in executePrivate, formats the value with two decimals and
 * writes it. The REST service class receives key and value as strings over POST, rejects keys that
 * do not start with "&", parses the value and runs the procedure on the service's own context.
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
	public class sdpwebserversessionnumset : GXProcedure
	{
		public sdpwebserversessionnumset( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		public sdpwebserversessionnumset( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_ParameterKey ,
							 decimal aP1_ParameterValue )
		{
			this.AV8ParameterKey = aP0_ParameterKey;
			this.AV9ParameterValue = aP1_ParameterValue;
			initialize();
			executePrivate();
		}

		public void executeSubmit( string aP0_ParameterKey ,
								   decimal aP1_ParameterValue )
		{
			sdpwebserversessionnumset objsdpwebserversessionnumset;
			objsdpwebserversessionnumset = new sdpwebserversessionnumset();
			objsdpwebserversessionnumset.AV8ParameterKey = aP0_ParameterKey;
			objsdpwebserversessionnumset.AV9ParameterValue = aP1_ParameterValue;
			objsdpwebserversessionnumset.context.SetSubmitInitialConfig(context);
			objsdpwebserversessionnumset.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objsdpwebserversessionnumset);
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((sdpwebserversessionnumset)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Upgrades for Test", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Str with length 8 and 2 decimals pads the number to a fixed width, and Trim removes
			// the padding: 3.5 becomes "    3.50" and is stored as "3.50".
			AV10WebSession.Set(AV8ParameterKey, StringUtil.Trim( StringUtil.Str( AV9ParameterValue, 8, 2)));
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
			// The session is bound here because executePrivate writes to it; both execute and
			// executeSubmit call initialize before executePrivate runs.
			AV10WebSession = context.GetSession();
			context.Gx_err = 0 ;
		}

		private decimal AV9ParameterValue ;
		private string AV8ParameterKey ;
		private IGxSession AV10WebSession ;
	}

	[ServiceContract(Namespace = "GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumset_services")]
	[ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
	[AspNetCompatibilityRequirementsAttribute(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class sdpwebserversessionnumset_services : GxRestService
	{
		[OperationContract]
		[WebInvoke(Method = "POST" ,BodyStyle = WebMessageBodyStyle.Wrapped ,ResponseFormat = WebMessageFormat.Json ,UriTemplate = "/")]

		public void execute( string ParameterKey ,
                             string ParameterValue )
		{
			try
			{
				// When header processing fails, the method returns with nothing stored.
				if ( ! ProcessHeaders("sdpwebserversessionnumset") )
				{
					return  ;
				}
				// A client sets only the "&..." variables that screens share with it; the server's own
				// session keys stay out of its reach.
				if ( ! ParameterKey.StartsWith( "&", StringComparison.Ordinal ) )
				{
					throw new ArgumentException( "A client may not set the session key " + ParameterKey );
				}
				sdpwebserversessionnumset worker = new sdpwebserversessionnumset(context);
				// RunAsMain decides whether the worker's cleanup also closes the connections of
				// the shared context.
				worker.IsMain = RunAsMain;
				decimal gxTv_SdpWebServerSessionNumSet_Parametervalue_Local = 0 ;
				// The text is parsed with "." as the decimal separator before being handed to the
				// procedure.
				gxTv_SdpWebServerSessionNumSet_Parametervalue_Local = NumberUtil.Val( ParameterValue, ".");
				worker.execute( ParameterKey,  gxTv_SdpWebServerSessionNumSet_Parametervalue_Local );
				worker.cleanup( );
			}
			catch ( Exception e )
			{
				// Any failure, including a rejected key, becomes the error response through
				// WebException; Cleanup in finally runs on every path, the early return included.
				WebException(e);
			}
			finally
			{
				Cleanup();
			}
		}

	}

}
