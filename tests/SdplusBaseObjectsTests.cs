/*
 * Calls the sdplusbaseobjects procedures directly and checks what they produce. The checks cover
 * the white gauge HTML, a gauge with a caption and no value, the sample product list with its
 * image files, and the two session services. They also cover executeSubmit, which stores its value
 * on another thread. Results are read from the process-wide session through a throwaway context.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using GeneXus.Application;
using GeneXus.Programs.sdplusbaseobjects;
using GeneXus.Utils;
using Xunit;

namespace PortalCorredores.Tests
{
	public class SdplusBaseObjectsTests
	{
		private static readonly IGxSession Session = new GxContext( ).GetSession( );

		[Fact]
		public void WhiteGaugeArcFollowsTheValue( )
		{
			string html = new sdpgetradialgaugewhite( ).executeUdp( 20 );
			Assert.Contains( "<circle cx=\"18\" cy=\"18\" r=\"15.9155\" fill=\"none\" stroke=\"#eee6\" stroke-width=\"3\"/>", html );
			// The white gauge draws its track in "#eee6" and its arc and value text in "#fff". The
			// dash length follows the value, 20 or 78.
			Assert.Contains( "stroke=\"#fff\" stroke-width=\"3\" stroke-dasharray=\"20 100\"", html );
			Assert.Contains( "fill=\"#fff\">20%</text>", html );
			Assert.Contains( "stroke-dasharray=\"78 100\"", new sdpgetradialgaugewhite( ).executeUdp( 78 ) );
		}

		[Fact]
		public void GaugeWithACaptionAndNoValue( )
		{
			string html;
			// Passing ShowValue as false leaves out the text element. The caption is still
			// written, HTML-encoded and coloured with the text colour.
			new sdpgetradialgauge( new GxContext( ) ).execute( 40, "Paid & due", "#f00", "#000", "#ccc", false, out html );
			Assert.Contains( "stroke=\"#f00\" stroke-width=\"3\" stroke-dasharray=\"40 100\"", html );
			Assert.DoesNotContain( "<text", html );
			Assert.Contains( "<div class=\"RadialGaugeCaption\" style=\"color:#000\">Paid &amp; due</div>", html );
		}

		[Fact]
		public void ProductListHasSixProductsWithTheirImages( )
		{
			GXBaseCollection<SdtSDPProductData> products = new sdpproductslistdp( ).executeUdp( );
			// The product ids must come back in exactly this order.
			Assert.Equal( new[] { "cookies", "ricesoup", "makup", "men", "baby", "bag" }, products.Select( product => product.gxTpr_Id ) );
			SdtSDPProductData bag = products[5];
			Assert.Equal( new[] { "Fashion bag", "Bag from the lates fashion collection", "$19.99", "$25.00", "sd:SDPlusBaseObjects.SDPSampleOptionScreen?2" }, new[] { bag.gxTpr_Title, bag.gxTpr_Subtitle, bag.gxTpr_Information1, bag.gxTpr_Information2, bag.gxTpr_Componenttocall } );
			// Image_gxi is the file URL of the image in the WorkWithPlusTheme folder, and Image is
			// the local path. Its File.Exists check needs the Resources folder copied to the
			// output folder.
			Assert.EndsWith( "/Resources/WorkWithPlusTheme/01c0a1c4-29b9-4857-ab03-c29bfd2eef26.png", bag.gxTpr_Image_gxi );
			Assert.True( File.Exists( bag.gxTpr_Image ) );
		}

		[Fact]
		public void SessionSetServiceStoresText( )
		{
			new sdpwebserversessionset_services( ).execute( "&Text", "[\"Pagadas\"]" );
			Assert.Equal( "[\"Pagadas\"]", Session.Get( "&Text" ) );
			new sdpwebserversessionset_services( ).execute( "UserId", "admin" );
			// A key without a leading "&" is not stored, so the session returns "" for it.
			Assert.Equal( "", Session.Get( "UserId" ) );
		}

		[Fact]
		public void SessionNumSetServiceStoresTheNumberReadWithAPoint( )
		{
			new sdpwebserversessionnumset_services( ).execute( "&Number", "12.5" );
			// The number is stored as text with two decimals and a ".". Text that is not a number
			// is stored as "0.00".
			Assert.Equal( "12.50", Session.Get( "&Number" ) );
			new sdpwebserversessionnumset_services( ).execute( "&Number", "abc" );
			Assert.Equal( "0.00", Session.Get( "&Number" ) );
			new sdpwebserversessionnumset_services( ).execute( "Number", "1" );
			Assert.Equal( "", Session.Get( "Number" ) );
		}

		[Fact]
		public void ExecuteSubmitStoresTheValueFromThePool( )
		{
			new sdpwebserversessionset( ).executeSubmit( "&SubmittedText", "yes" );
			new sdpwebserversessionnumset( ).executeSubmit( "&SubmittedNumber", 3 );
			// executeSubmit returns before the value is stored, so the test polls up to 100 times
			// at 50 ms, about five seconds, until both keys are non-empty.
			for ( int i = 0; i < 100 && ( Session.Get( "&SubmittedText" ) == "" || Session.Get( "&SubmittedNumber" ) == "" ); i++ )
			{
				Thread.Sleep( 50 );
			}
			Assert.Equal( "yes", Session.Get( "&SubmittedText" ) );
			Assert.Equal( "3.00", Session.Get( "&SubmittedNumber" ) );
		}
	}
}
