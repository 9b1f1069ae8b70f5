/*
 * Reads a number from the web session under a key. initialize takes the session from the context,
 * and executePrivate parses the stored text. execute then returns the result through its out
 * parameter, and the caller's connections stay open because IsMain is false.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.sdplusbaseobjects
{
	public class sdpwebserversessionnumget : GXProcedure
	{
		public sdpwebserversessionnumget( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_ParameterKey ,
							 out decimal aP1_ParameterValue )
		{
			this.AV8ParameterKey = aP0_ParameterKey;
			this.AV9ParameterValue = 0 ;
			initialize();
			executePrivate();
			aP1_ParameterValue=this.AV9ParameterValue;
		}

		void executePrivate( )
		{
			// sdpwebserversessionnumset stores the number as text with "." as decimal point.
			AV9ParameterValue = NumberUtil.Val( AV10WebSession.Get(AV8ParameterKey), ".");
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
			AV10WebSession = context.GetSession();
			context.Gx_err = 0 ;
		}

		private decimal AV9ParameterValue ;
		private string AV8ParameterKey ;
		private IGxSession AV10WebSession ;
	}

}
