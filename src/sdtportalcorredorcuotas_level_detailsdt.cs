using System;
using GeneXus.Application;
namespace GeneXus.Programs
{
	/// <summary>
	/// What the level detail of the installments screen hands back: its payment plan, the gauges and
	/// the filters, with the dynamic properties and calls of the screen as JSON.
	/// </summary>
	public class SdtPortalCorredorCuotas_Level_DetailSdt
	{
		public SdtPortalCorredorCuotas_Level_DetailSdt( IGxContext context )
		{
		}

		public long gxTpr_Pcplanpagoid { get; set; }
		public long gxTpr_Corredorid { get; set; }
		public String gxTpr_Contratanterut { get; set; } = "";
		public String gxTpr_Gaugeindicator1 { get; set; } = "";
		public String gxTpr_Gaugeindicator2 { get; set; } = "";
		public String gxTpr_Gaugeindicator3 { get; set; } = "";
		public short gxTpr_Selectedfiltervencidas { get; set; }
		public short gxTpr_Selectedfilterencurso { get; set; }
		public short gxTpr_Selectedfilterporvencer { get; set; }
		public short gxTpr_Selectedfilterpagadas { get; set; }
		public String gxTpr_Gxdynprop { get; set; } = "";
		public String gxTpr_Gxdyncall { get; set; } = "";
	}

}
