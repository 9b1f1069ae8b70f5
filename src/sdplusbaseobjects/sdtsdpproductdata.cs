using System;
using GeneXus.Application;
namespace GeneXus.Programs.sdplusbaseobjects
{
	/// <summary>
	/// One product of the sample product list: its texts, its image and the screen it opens.
	/// </summary>
	public class SdtSDPProductData
	{
		public SdtSDPProductData( IGxContext context )
		{
		}

		public string gxTpr_Id { get; set; } = "";
		public string gxTpr_Title { get; set; } = "";
		public string gxTpr_Image { get; set; } = "";
		public string gxTpr_Image_gxi { get; set; } = "";
		public string gxTpr_Subtitle { get; set; } = "";
		public string gxTpr_Information1 { get; set; } = "";
		public string gxTpr_Information2 { get; set; } = "";
		public string gxTpr_Componenttocall { get; set; } = "";
	}

}
