/*
 * Builds the HTML of a radial gauge: an SVG with a track circle, an arc whose length is the value,
 * an optional centred value with "%", and an optional caption. execute copies its arguments into
 * fields, then initialize resets the working text and the context's error code. executePrivate
 * then assembles the string, and execute hands AV14HTML back through the out parameter. Because
 * the constructor sets IsMain to false, cleanup leaves the caller's context connections open.
 */
using System;
using System.Net;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.sdplusbaseobjects
{
	public class sdpgetradialgauge : GXProcedure
	{
		public sdpgetradialgauge( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// The colours are written into the SVG and style attributes as given, and only the caption
		/// is HTML-encoded. Value sets the arc out of 100, so 40 draws "40 100".
		/// </summary>
		public void execute( short aP0_Value ,
							 string aP1_Caption ,
							 string aP2_Color ,
							 string aP3_TextColor ,
							 string aP4_TrackColor ,
							 bool aP5_ShowValue ,
							 out string aP6_HTML )
		{
			this.AV8Value = aP0_Value;
			this.AV9Caption = aP1_Caption;
			this.AV10Color = aP2_Color;
			this.AV11TextColor = aP3_TextColor;
			this.AV12TrackColor = aP4_TrackColor;
			this.AV13ShowValue = aP5_ShowValue;
			this.AV14HTML = "" ;
			initialize();
			executePrivate();
			aP6_HTML=this.AV14HTML;
		}

		void executePrivate( )
		{
			// The circle's radius makes its length 100, so the arc is Value long and the gap fills the
			// rest; it starts at the top and runs clockwise.
			AV15ValueText = StringUtil.Trim( StringUtil.Str( (decimal)(AV8Value), 6, 0));
			AV14HTML = "<div class=\"RadialGauge\"><svg viewBox=\"0 0 36 36\" width=\"120\" height=\"120\">";
			AV14HTML = AV14HTML+"<circle cx=\"18\" cy=\"18\" r=\"15.9155\" fill=\"none\" stroke=\""+AV12TrackColor+"\" stroke-width=\"3\"/>";
			// The dash pattern draws Value units and then a 100-unit gap. Since the circle's
			// length is 100, only Value percent of the ring shows. rotate(-90 18 18) moves the
			// start from the right-hand point to the top.
			AV14HTML = AV14HTML+"<circle cx=\"18\" cy=\"18\" r=\"15.9155\" fill=\"none\" stroke=\""+AV10Color+"\" stroke-width=\"3\" stroke-dasharray=\""+AV15ValueText+" 100\" transform=\"rotate(-90 18 18)\"/>";
			if ( AV13ShowValue )
			{
				AV14HTML = AV14HTML+"<text x=\"18\" y=\"18\" text-anchor=\"middle\" dominant-baseline=\"central\" font-size=\"8\" fill=\""+AV11TextColor+"\">"+AV15ValueText+"%</text>";
			}
			AV14HTML = AV14HTML+"</svg>";
			// The comparison is ordinal against "", so only an empty caption skips the caption
			// div. A caption of spaces still writes it.
			if ( StringUtil.StrCmp(AV9Caption, "") != 0 )
			{
				// The caption is HTML-encoded: "Paid & due" is written as "Paid &amp; due".
				AV14HTML = AV14HTML+"<div class=\"RadialGaugeCaption\" style=\"color:"+AV11TextColor+"\">"+WebUtility.HtmlEncode( AV9Caption)+"</div>";
			}
			AV14HTML = AV14HTML+"</div>";
			// cleanup runs only after the HTML is complete.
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
			AV15ValueText = "" ;
			context.Gx_err = 0 ;
		}

		private short AV8Value ;
		private string AV9Caption ;
		private string AV10Color ;
		private string AV11TextColor ;
		private string AV12TrackColor ;
		private bool AV13ShowValue ;
		private string AV14HTML ;
		private string AV15ValueText ;
	}

}
