/*
 * Builds a fixed list of six sample products and returns it as a collection of SdtSDPProductData.
 * execute creates the empty collection, initialize resets the scratch fields, and executePrivate
 * calls AddProduct once per product, each call putting a new item into the collection and filling
 * it in place. The entries are hard-coded, so each run yields the same six items, with only the
 * image paths depending on the context's current theme. executeSubmit runs the same work on the
 * thread pool against a separate instance.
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
	public class sdpproductslistdp : GXProcedure
	{
		public sdpproductslistdp( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		public sdpproductslistdp( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( out GXBaseCollection<SdtSDPProductData> aP0_Gxm2rootcol )
		{
			// A fresh collection on every call, so repeated execute calls do not pile up items
			// from earlier runs.
			this.Gxm2rootcol = new GXBaseCollection<SdtSDPProductData>( context, "SDPProductData", "PortalCorredores") ;
			initialize();
			executePrivate();
			aP0_Gxm2rootcol=this.Gxm2rootcol;
		}

		public GXBaseCollection<SdtSDPProductData> executeUdp( )
		{
			execute(out aP0_Gxm2rootcol);
			return Gxm2rootcol ;
		}

		public void executeSubmit( out GXBaseCollection<SdtSDPProductData> aP0_Gxm2rootcol )
		{
			sdpproductslistdp objsdpproductslistdp;
			objsdpproductslistdp = new sdpproductslistdp();
			objsdpproductslistdp.Gxm2rootcol = new GXBaseCollection<SdtSDPProductData>( context, "SDPProductData", "PortalCorredores") ;
			objsdpproductslistdp.context.SetSubmitInitialConfig(context);
			objsdpproductslistdp.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objsdpproductslistdp);
			aP0_Gxm2rootcol=this.Gxm2rootcol;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((sdpproductslistdp)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Upgrades for Test", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Each call passes id, title, image id, subtitle, two price strings stored as
			// Information1 and Information2, and the screen link stored as the item's component to
			// call.
			AddProduct( "cookies", "Cookies", "458b74ea-6443-4cac-8f4e-2257c81aa822", "Special organic cookies", "$12.00", "$15.00", "sd:SDPlusBaseObjects.SDPSampleOptionScreen?1");
			AddProduct( "ricesoup", "Rice Soup", "ba4747fc-ede7-4556-9e0a-0fc366c2a9c5", "Rice soup infusion", "$19.99", "$25.00", "sd:SDPlusBaseObjects.SDPSampleOptionScreen?2");
			AddProduct( "makup", "Makup", "74b3344f-c894-4cef-a4a4-1f834157d5e2", "Beautiful makeup-set with 10 pieces", "$9.99", "$15.00", "sd:SDPlusBaseObjects.SDPSampleOptionScreen?1");
			AddProduct( "men", "Men's clothing", "f8305e2e-d23a-43da-b25e-738d91afc5cf", "New collection of men's clothing", "$19.99", "$25.00", "sd:SDPlusBaseObjects.SDPSampleOptionScreen?2");
			AddProduct( "baby", "Baby products", "bb2b1d59-cdc2-4ad5-9da0-27d8b30d487b", "Bag full of baby products for the newborn", "$21.00", "$30.00", "sd:SDPlusBaseObjects.SDPSampleOptionScreen?1");
			AddProduct( "bag", "Fashion bag", "01c0a1c4-29b9-4857-ab03-c29bfd2eef26", "Bag from the lates fashion collection", "$19.99", "$25.00", "sd:SDPlusBaseObjects.SDPSampleOptionScreen?2");
			cleanup();
		}

		private void AddProduct( string id ,
								 string title ,
								 string imageId ,
								 string subtitle ,
								 string information1 ,
								 string information2 ,
								 string componentToCall )
		{
			// The new item goes into the collection first and is then filled through the same
			// reference; creating a new object on each call keeps earlier items from being
			// overwritten.
			Gxm1sdpproductdata = new SdtSDPProductData(context);
			Gxm2rootcol.Add(Gxm1sdpproductdata, 0);
			Gxm1sdpproductdata.gxTpr_Id = id;
			Gxm1sdpproductdata.gxTpr_Title = title;
			// The image id is resolved against the current theme twice: once as a path for Image
			// and once turned into a URL for Image_gxi.
			AV5Image = context.GetImagePath( imageId, "", context.GetTheme( ));
			AV10Image_GXI = GXDbFile.PathToUrl( context.GetImagePath( imageId, "", context.GetTheme( )), null);
			Gxm1sdpproductdata.gxTpr_Image = AV5Image;
			Gxm1sdpproductdata.gxTpr_Image_gxi = AV10Image_GXI;
			Gxm1sdpproductdata.gxTpr_Subtitle = subtitle;
			Gxm1sdpproductdata.gxTpr_Information1 = information1;
			Gxm1sdpproductdata.gxTpr_Information2 = information2;
			Gxm1sdpproductdata.gxTpr_Componenttocall = componentToCall;
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// Only a procedure that created its own context closes its connections.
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
			// Gives the field an item before AddProduct replaces it, so it is not null between
			// initialize and the first product.
			Gxm1sdpproductdata = new SdtSDPProductData(context);
			AV5Image = "";
			AV10Image_GXI = "";
			context.Gx_err = 0 ;
		}

		private string AV10Image_GXI ;
		private string AV5Image ;
		private GXBaseCollection<SdtSDPProductData> aP0_Gxm2rootcol ;
		private GXBaseCollection<SdtSDPProductData> Gxm2rootcol ;
		private SdtSDPProductData Gxm1sdpproductdata ;
	}

}
