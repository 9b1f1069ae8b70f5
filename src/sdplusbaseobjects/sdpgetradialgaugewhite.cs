/*
 * Produces the HTML of a radial gauge for a short value by passing that value, along with fixed
 * colour strings and a flag, to sdpgetradialgauge and handing back the string it returns. Callers
 * use execute for a synchronous result, executeUdp to get the string as a return value, or
 * executeSubmit to queue the work on the thread pool against a separate instance.
 */
using System;
using System.Threading;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.sdplusbaseobjects
{
	public class sdpgetradialgaugewhite : GXProcedure
	{
		public sdpgetradialgaugewhite( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		/// <summary>
		/// Shares the caller's context and marks the run as not main, so cleanup leaves the
		/// caller's connections open.
		/// </summary>
		public sdpgetradialgaugewhite( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( short aP0_Value ,
							 out string aP1_HTML )
		{
			this.AV9Value = aP0_Value;
			this.AV8HTML = "" ;
			initialize();
			executePrivate();
			aP1_HTML=this.AV8HTML;
		}

		public string executeUdp( short aP0_Value )
		{
			execute(aP0_Value, out aP1_HTML);
			return AV8HTML ;
		}

		public void executeSubmit( short aP0_Value ,
								   out string aP1_HTML )
		{
			sdpgetradialgaugewhite objsdpgetradialgaugewhite;
			objsdpgetradialgaugewhite = new sdpgetradialgaugewhite();
			objsdpgetradialgaugewhite.AV9Value = aP0_Value;
			objsdpgetradialgaugewhite.AV8HTML = "" ;
			objsdpgetradialgaugewhite.context.SetSubmitInitialConfig(context);
			objsdpgetradialgaugewhite.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objsdpgetradialgaugewhite);
			aP1_HTML=this.AV8HTML;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((sdpgetradialgaugewhite)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Upgrades for Test", e);
				throw;
			}
		}

		void executePrivate( )
		{
			GXt_char1 = AV8HTML;
			// Only the value comes from the caller; the empty second argument, the three colour
			// strings and the true flag are fixed here, and GXt_char1 carries the result back into
			// AV8HTML.
			new sdpgetradialgauge(context ).execute(  AV9Value,  "",  "#fff",  "#fff",  "#eee6",  true, out  GXt_char1) ;
			AV8HTML = GXt_char1;
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Connections are closed only when this instance built its own context.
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
			GXt_char1 = "" ;
			context.Gx_err = 0 ;
		}

		private short AV9Value ;
		private string GXt_char1 ;
		private string AV8HTML ;
		private string aP1_HTML ;
	}

}
