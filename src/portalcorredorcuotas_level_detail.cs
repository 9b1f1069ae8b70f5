/*
 * Builds the detail payload for one broker's instalments screen: the first payment plan that
 * matches a broker and a contracting party's RUT, four on/off filter states, three gauge strings
 * and a list of control-property updates. Filter and gauge state lives in the web session, under
 * keys scoped to one screen instance and under shared keys. The public execute entry points load
 * the arguments into fields and call initialize, then executePrivate. executePrivate sets up
 * session state, reads the plan row, calls S111 to build filter styling and the cuotas component
 * URL, fills the result object and writes the session back. The nested helper class supplies the
 * SQL and the row mapping for the single cursor.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs {
/// <summary>
/// Procedure object whose fields carry state between execute, executePrivate and S111, so a call
/// depends on initialize having reset them first.
/// </summary>
public class portalcorredorcuotas_level_detail : GXProcedure
{
	/// <summary>
	/// The parameterless constructor creates and owns its own GxContext, so IsMain is true and
	/// cleanup will close that context's connections.
	/// </summary>
	public portalcorredorcuotas_level_detail( )
	{
		context = new GxContext( );
		DataStoreUtil.LoadDataStores( context);
		dsSC3 = context.GetDataStore("SC3");
		dsSOF = context.GetDataStore("SOF");
		dsDefault = context.GetDataStore("Default");
		IsMain = true;
	}
	/// <summary>
	/// Shares the caller's context; IsMain is false, so cleanup leaves the caller's connections
	/// open.
	/// </summary>
	public portalcorredorcuotas_level_detail( IGxContext context )
	{
		this.context = context;
		IsMain = false;
		dsSC3 = context.GetDataStore("SC3");
		dsSOF = context.GetDataStore("SOF");
		dsDefault = context.GetDataStore("Default");
	}
		public void release( )
		{
		}

		/// <summary>
		/// Arguments go into fields before initialize runs, because initialize does not touch
		/// A4CorredorId, A13ContratanteRut or AV32gxid. A fresh result object is created on every
		/// call, so when no plan matches, the caller gets an empty one.
		/// </summary>
		public void execute( long aP0_CorredorId ,
                           String aP1_ContratanteRut ,
                           int aP2_gxid ,
                           out SdtPortalCorredorCuotas_Level_DetailSdt aP3_GXM14PortalCorredorCuotas_Level_DetailSdt )
		{
			A4CorredorId = aP0_CorredorId;
			A13ContratanteRut = aP1_ContratanteRut;
			AV32gxid = aP2_gxid;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt = new SdtPortalCorredorCuotas_Level_DetailSdt(context) ;
			initialize();
			executePrivate();
			aP3_GXM14PortalCorredorCuotas_Level_DetailSdt=this.AV50GXM14PortalCorredorCuotas_Level_DetailSdt;
		}
		/// <summary>
		/// Wraps execute for callers that want the result as a return value rather than an out
		/// parameter.
		/// </summary>
		public SdtPortalCorredorCuotas_Level_DetailSdt executeUdp( long aP0_CorredorId ,
                                                                    String aP1_ContratanteRut ,
                                                                    int aP2_gxid )
		{
			execute(aP0_CorredorId, aP1_ContratanteRut, aP2_gxid, out aP3_GXM14PortalCorredorCuotas_Level_DetailSdt);
			return AV50GXM14PortalCorredorCuotas_Level_DetailSdt;
		}
		/// <summary>
		/// Runs the work on a new instance with its own context, copying the submit configuration
		/// from this context. The inputs are set on that instance before it is queued, so the
		/// worker thread sees them.
		/// </summary>
		public void executeSubmit( long aP0_CorredorId ,
                                      String aP1_ContratanteRut ,
                                      int aP2_gxid ,
                                      out SdtPortalCorredorCuotas_Level_DetailSdt aP3_GXM14PortalCorredorCuotas_Level_DetailSdt )
		{
			portalcorredorcuotas_level_detail objportalcorredorcuotas_level_detail;
			objportalcorredorcuotas_level_detail = new portalcorredorcuotas_level_detail();
			objportalcorredorcuotas_level_detail.A4CorredorId = aP0_CorredorId;
			objportalcorredorcuotas_level_detail.A13ContratanteRut = aP1_ContratanteRut;
			objportalcorredorcuotas_level_detail.AV32gxid = aP2_gxid;
			objportalcorredorcuotas_level_detail.AV50GXM14PortalCorredorCuotas_Level_DetailSdt = new SdtPortalCorredorCuotas_Level_DetailSdt(context) ;
			objportalcorredorcuotas_level_detail.context.SetSubmitInitialConfig(context);
			objportalcorredorcuotas_level_detail.initialize();
			// PropagateCulture wraps the callback so the pool thread runs with the submitting
			// thread's culture.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objportalcorredorcuotas_level_detail);
			aP3_GXM14PortalCorredorCuotas_Level_DetailSdt=this.AV50GXM14PortalCorredorCuotas_Level_DetailSdt;
		}
		/// <summary>
		/// Thread-pool entry point: stateInfo is the queued instance, and executePrivate runs on
		/// that instance, not on this one.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((portalcorredorcuotas_level_detail)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				// Logs the exception under a fixed event-log source name, then rethrows it.
				GXUtil.SaveToEventLog("Upgrades for Test", e);
				throw e;
			}
		}

		/// <summary>
		/// Restores or seeds session state, reads at most one plan row, and publishes the result
		/// and the updated session values.
		/// </summary>
		private void executePrivate( )
		{
		// The screen's own session keys are scoped per screen instance by gxid. Str pads the number
		// to width 8, so each of them must be built from this same Gxids prefix. The "&..." keys
		// below are not: every gxid shares them.
		Gxids = "gxid_"+StringUtil.Str( (decimal)(AV32gxid), 8, 0);
		// A non-empty value under the bare Gxids key marks this screen instance as seen before;
		// the else branch sets that marker at its end.
		if ( StringUtil.StrCmp(Gxwebsession.Get(Gxids), "") != 0 )
		{
			// Values were stored by Str with width 4, so "   1" parses back to 1; any value other
			// than 1 later counts as an unselected filter.
			AV31SelectedFilterVencidas = (short)(NumberUtil.Val( Gxwebsession.Get(Gxids+"gxvar_Selectedfiltervencidas"), "."));
			AV30SelectedFilterEnCurso = (short)(NumberUtil.Val( Gxwebsession.Get(Gxids+"gxvar_Selectedfilterencurso"), "."));
			AV29SelectedFilterPorVencer = (short)(NumberUtil.Val( Gxwebsession.Get(Gxids+"gxvar_Selectedfilterporvencer"), "."));
			AV28SelectedFilterPagadas = (short)(NumberUtil.Val( Gxwebsession.Get(Gxids+"gxvar_Selectedfilterpagadas"), "."));
			AV12GaugeIndicator1 = Gxwebsession.Get(Gxids+"gxvar_Gaugeindicator1");
			AV13GaugeIndicator2 = Gxwebsession.Get(Gxids+"gxvar_Gaugeindicator2");
			AV14GaugeIndicator3 = Gxwebsession.Get(Gxids+"gxvar_Gaugeindicator3");
		}
		else
		{
			// First visit: all four filters start selected (1), and the gauges keep the empty
			// strings from initialize.
			AV31SelectedFilterVencidas = 1;
			AV30SelectedFilterEnCurso = 1;
			AV29SelectedFilterPorVencer = 1;
			AV28SelectedFilterPagadas = 1;
			// Seeds the shared session keys that the loop below reads back, so they hold 1 even
			// when no earlier screen set them.
			new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumset(context ).execute(  "&SelectedFilterVencidas",  AV31SelectedFilterVencidas);
			new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumset(context ).execute(  "&SelectedFilterEnCurso",  AV30SelectedFilterEnCurso);
			new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumset(context ).execute(  "&SelectedFilterPorVencer",  AV29SelectedFilterPorVencer);
			new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumset(context ).execute(  "&SelectedFilterPagadas",  AV28SelectedFilterPagadas);
			Gxwebsession.Set(Gxids+"gxvar_Gaugeindicator1", AV12GaugeIndicator1);
			Gxwebsession.Set(Gxids+"gxvar_Gaugeindicator2", AV13GaugeIndicator2);
			Gxwebsession.Set(Gxids+"gxvar_Gaugeindicator3", AV14GaugeIndicator3);
			Gxwebsession.Set(Gxids+"gxvar_Selectedfiltervencidas", StringUtil.Str( (decimal)(AV31SelectedFilterVencidas), 4, 0));
			Gxwebsession.Set(Gxids+"gxvar_Selectedfilterencurso", StringUtil.Str( (decimal)(AV30SelectedFilterEnCurso), 4, 0));
			Gxwebsession.Set(Gxids+"gxvar_Selectedfilterporvencer", StringUtil.Str( (decimal)(AV29SelectedFilterPorVencer), 4, 0));
			Gxwebsession.Set(Gxids+"gxvar_Selectedfilterpagadas", StringUtil.Str( (decimal)(AV28SelectedFilterPagadas), 4, 0));
			// Set last, after every per-instance value is stored, so a later call that sees the
			// marker finds all seven keys.
			Gxwebsession.Set(Gxids, "true");
		}
		/* Using cursor P00002 */
		pr_default.execute(0, new Object[] {n13ContratanteRut, A13ContratanteRut, n4CorredorId, A4CorredorId});
		// Status 101 ends the loop before the body runs, so when no plan matches, the result
		// object stays empty and Gxdynprop stays empty.
		while ( (pr_default.getStatus(0) != 101) )
		{
			A23PCPlanPagoID = P00002_A23PCPlanPagoID[0];
			Gxdynprop1 = "Cuotas";
			// Each entry is a JSON-style triple of control, property and value, joined by ", ".
			// The first entry here gives ["Form","Caption","Cuotas"].
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Form\",\"Caption\",\""+StringUtil.JSONEncode( Gxdynprop1)+"\"]";
			GXt_decimal1 = (decimal)(AV31SelectedFilterVencidas);
			// The shared "&..." keys are read after the per-instance values, so they override what
			// the session branch above loaded.
			new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumget(context ).execute(  "&SelectedFilterVencidas", out  GXt_decimal1) ;
			AV31SelectedFilterVencidas = (short)(GXt_decimal1);
			GXt_decimal1 = (decimal)(AV30SelectedFilterEnCurso);
			new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumget(context ).execute(  "&SelectedFilterEnCurso", out  GXt_decimal1) ;
			AV30SelectedFilterEnCurso = (short)(GXt_decimal1);
			GXt_decimal1 = (decimal)(AV29SelectedFilterPorVencer);
			new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumget(context ).execute(  "&SelectedFilterPorVencer", out  GXt_decimal1) ;
			AV29SelectedFilterPorVencer = (short)(GXt_decimal1);
			GXt_decimal1 = (decimal)(AV28SelectedFilterPagadas);
			new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionnumget(context ).execute(  "&SelectedFilterPagadas", out  GXt_decimal1) ;
			AV28SelectedFilterPagadas = (short)(GXt_decimal1);
			// S111 appends filter styling and the component URL to Gxdynprop and must run after
			// the filters are refreshed from the shared keys.
			S111 ();
			// Leaving through this path closes the cursor and cleans up, and skips the session
			// write-back at the end.
			if ( returnInSub )
			{
				pr_default.close(0);
				returnInSub = true;
				cleanup();
				if (true) return;
			}
			GXt_objcol_SdtSDPProductData2 = AV22SDPProductDataCollection;
			// Loads the product data collection; nothing below in this routine reads it.
			new GeneXus.Programs.sdplusbaseobjects.sdpproductslistdp(context ).execute( out  GXt_objcol_SdtSDPProductData2) ;
			AV22SDPProductDataCollection = GXt_objcol_SdtSDPProductData2;
			// The three gauge strings come from sdpgetradialgaugewhite given fixed numbers;
			// AV15SelectedFilter chooses which set of three numbers is used.
			if ( AV15SelectedFilter <= 1 )
			{
				GXt_char3 = AV12GaugeIndicator1;
				new GeneXus.Programs.sdplusbaseobjects.sdpgetradialgaugewhite(context ).execute(  20, out  GXt_char3) ;
				AV12GaugeIndicator1 = GXt_char3;
				GXt_char3 = AV13GaugeIndicator2;
				new GeneXus.Programs.sdplusbaseobjects.sdpgetradialgaugewhite(context ).execute(  90, out  GXt_char3) ;
				AV13GaugeIndicator2 = GXt_char3;
				GXt_char3 = AV14GaugeIndicator3;
				new GeneXus.Programs.sdplusbaseobjects.sdpgetradialgaugewhite(context ).execute(  78, out  GXt_char3) ;
				AV14GaugeIndicator3 = GXt_char3;
			}
			else
			{
				GXt_char3 = AV12GaugeIndicator1;
				new GeneXus.Programs.sdplusbaseobjects.sdpgetradialgaugewhite(context ).execute(  30, out  GXt_char3) ;
				AV12GaugeIndicator1 = GXt_char3;
				GXt_char3 = AV13GaugeIndicator2;
				new GeneXus.Programs.sdplusbaseobjects.sdpgetradialgaugewhite(context ).execute(  70, out  GXt_char3) ;
				AV13GaugeIndicator2 = GXt_char3;
				GXt_char3 = AV14GaugeIndicator3;
				new GeneXus.Programs.sdplusbaseobjects.sdpgetradialgaugewhite(context ).execute(  10, out  GXt_char3) ;
				AV14GaugeIndicator3 = GXt_char3;
			}
			// The plan id is the first one in PCPlanPagoID order, because the cursor orders by it
			// and the loop stops after one row.
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Pcplanpagoid = A23PCPlanPagoID;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Corredorid = A4CorredorId;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Contratanterut = A13ContratanteRut;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Gaugeindicator1 = AV12GaugeIndicator1;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Gaugeindicator2 = AV13GaugeIndicator2;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Gaugeindicator3 = AV14GaugeIndicator3;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Selectedfiltervencidas = AV31SelectedFilterVencidas;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Selectedfilterencurso = AV30SelectedFilterEnCurso;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Selectedfilterporvencer = AV29SelectedFilterPorVencer;
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Selectedfilterpagadas = AV28SelectedFilterPagadas;
			// Wraps the accumulated triples in brackets to form a list. The accumulator is then
			// cleared so that a reused instance does not carry entries over.
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Gxdynprop = "[ "+Gxdynprop+" ]";
			Gxdynprop = "";
			AV50GXM14PortalCorredorCuotas_Level_DetailSdt.gxTpr_Gxdyncall = "[ "+Gxdyncall+" ]";
			Gxdyncall = "";
			// Only the first matching row is used.
			break;
		}
		pr_default.close(0);
		// Writes the final filter and gauge values back to the per-instance keys that the next
		// call with the same gxid reads.
		Gxwebsession.Set(Gxids+"gxvar_Selectedfiltervencidas", StringUtil.Str( (decimal)(AV31SelectedFilterVencidas), 4, 0));
		Gxwebsession.Set(Gxids+"gxvar_Selectedfilterencurso", StringUtil.Str( (decimal)(AV30SelectedFilterEnCurso), 4, 0));
		Gxwebsession.Set(Gxids+"gxvar_Selectedfilterporvencer", StringUtil.Str( (decimal)(AV29SelectedFilterPorVencer), 4, 0));
		Gxwebsession.Set(Gxids+"gxvar_Selectedfilterpagadas", StringUtil.Str( (decimal)(AV28SelectedFilterPagadas), 4, 0));
		Gxwebsession.Set(Gxids+"gxvar_Gaugeindicator1", AV12GaugeIndicator1);
		Gxwebsession.Set(Gxids+"gxvar_Gaugeindicator2", AV13GaugeIndicator2);
		Gxwebsession.Set(Gxids+"gxvar_Gaugeindicator3", AV14GaugeIndicator3);
		// Runs on the normal path; the early exit inside the loop calls cleanup itself.
		cleanup();
	}

	/// <summary>
	/// For each of the four filters, a value of 1 gives the selected caption class, a visible line
	/// with its own class, and adds the state name to AV27cEstados. Any other value gives the plain
	/// class and a hidden line.
	/// </summary>
	protected void S111( )
	{
		// Cleared first, so the list holds only the states selected in this pass.
		AV27cEstados.Clear();
		// With all four filters at 1, the list holds "Vencidas", "En curso", "Por vencer" and
		// "Pagadas"; with all at 0, it is empty.
		if ( AV31SelectedFilterVencidas == 1 )
		{
			Gxdynprop2 = "ProductListFilterTextSelected";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter1_caption\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop2)+"\"]";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter1_line\",\"Visible\",\"True\"]";
			Gxdynprop3 = "LineSeparatorPrimaryVencidas";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter1_line\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop3)+"\"]";
			AV27cEstados.Add("Vencidas", 0);
		}
		else
		{
			// The unselected branch sets no line class and adds nothing to the state list.
			Gxdynprop4 = "ProductListFilterText";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter1_caption\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop4)+"\"]";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter1_line\",\"Visible\",\"False\"]";
		}
		if ( AV30SelectedFilterEnCurso == 1 )
		{
			Gxdynprop5 = "ProductListFilterTextSelected";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter2_caption\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop5)+"\"]";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter2_line\",\"Visible\",\"True\"]";
			Gxdynprop6 = "LineSeparatorPrimaryEnCurso";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter2_line\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop6)+"\"]";
			AV27cEstados.Add("En curso", 0);
		}
		else
		{
			Gxdynprop7 = "ProductListFilterText";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter2_caption\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop7)+"\"]";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter2_line\",\"Visible\",\"False\"]";
		}
		if ( AV29SelectedFilterPorVencer == 1 )
		{
			Gxdynprop8 = "ProductListFilterTextSelected";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter3_caption\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop8)+"\"]";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter3_line\",\"Visible\",\"True\"]";
			Gxdynprop9 = "LineSeparatorPrimaryPorVencer";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter3_line\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop9)+"\"]";
			AV27cEstados.Add("Por vencer", 0);
		}
		else
		{
			Gxdynprop10 = "ProductListFilterText";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter3_caption\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop10)+"\"]";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter3_line\",\"Visible\",\"False\"]";
		}
		if ( AV28SelectedFilterPagadas == 1 )
		{
			Gxdynprop11 = "ProductListFilterTextSelected";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter4_caption\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop11)+"\"]";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter4_line\",\"Visible\",\"True\"]";
			Gxdynprop12 = "LineSeparatorPrimaryPagadas";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter4_line\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop12)+"\"]";
			AV27cEstados.Add("Pagadas", 0);
		}
		else
		{
			Gxdynprop13 = "ProductListFilterText";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter4_caption\",\"Class\",\""+StringUtil.JSONEncode( Gxdynprop13)+"\"]";
			Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Filter4_line\",\"Visible\",\"False\"]";
		}
		// The selected-state list is published under the shared "&cEstados" session key as JSON
		// text.
		new GeneXus.Programs.sdplusbaseobjects.sdpwebserversessionset(context ).execute(  "&cEstados",  AV27cEstados.ToJSonString(false)) ;
		// Points the Componentcuotas control at sd:cuotassd with three URL-encoded,
		// comma-separated arguments: the broker id, the right-trimmed RUT and the JSON of the
		// selected states. Because the state list is rebuilt above, the URL follows the current
		// filters.
		Gxdynprop = Gxdynprop+(StringUtil.StrCmp(Gxdynprop,"")==0 ? "" : ", ")+"[\"Componentcuotas\",\"Object\",\"sd:cuotassd?"+GXUtil.UrlEncode(A4CorredorId.ToString())+","+GXUtil.UrlEncode(StringUtil.RTrim(A13ContratanteRut))+","+GXUtil.UrlEncode(StringUtil.RTrim( AV27cEstados.ToJSonString(false)))+"\"]";
	}

	/// <summary>
	/// Closes connections only for a self-created context, then exits the procedure.
	/// </summary>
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

	/// <summary>
	/// Resets every field that executePrivate and S111 accumulate into, so each execute starts from
	/// empty strings and empty collections.
	/// </summary>
	public override void initialize( )
	{
		Gxids = "";
		Gxwebsession = context.GetSession();
		AV12GaugeIndicator1 = "";
		AV13GaugeIndicator2 = "";
		AV14GaugeIndicator3 = "";
		scmdbuf = "";
		// Single-element buffers that getResults overwrites on each fetch. Their order matches the
		// buffer indexes the helper writes to.
		P00002_A13ContratanteRut = new String[] {""} ;
		P00002_n13ContratanteRut = new bool[] {false} ;
		P00002_A4CorredorId = new long[1] ;
		P00002_n4CorredorId = new bool[] {false} ;
		P00002_A23PCPlanPagoID = new long[1] ;
		Gxdynprop1 = "";
		Gxdynprop = "";
		AV22SDPProductDataCollection = new GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPProductData>( context, "SDPProductData", "PortalCorredores");
		GXt_objcol_SdtSDPProductData2 = new GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPProductData>( context, "SDPProductData", "PortalCorredores");
		GXt_char3 = "";
		Gxdyncall = "";
		AV27cEstados = new GxSimpleCollection<String>();
		Gxdynprop2 = "";
		Gxdynprop3 = "";
		Gxdynprop4 = "";
		Gxdynprop5 = "";
		Gxdynprop6 = "";
		Gxdynprop7 = "";
		Gxdynprop8 = "";
		Gxdynprop9 = "";
		Gxdynprop10 = "";
		Gxdynprop11 = "";
		Gxdynprop12 = "";
		Gxdynprop13 = "";
		// Binds cursor 0 of the helper to the buffer set above; the outer array index is the
		// cursor number.
		pr_default = new DataStoreProvider(context, new portalcorredorcuotas_level_detail__default(),
			new Object[][] {
				new Object[] {
				P00002_A13ContratanteRut, P00002_n13ContratanteRut, P00002_A4CorredorId, P00002_n4CorredorId, P00002_A23PCPlanPagoID
				}
			}
		);
		// Clears any error code left on a shared context by earlier work.
		context.Gx_err = 0;
	}

	/// <summary>
	/// Filter flags where 1 means selected. They live both in per-instance session keys and in
	/// shared session keys.
	/// </summary>
	private short AV31SelectedFilterVencidas ;
	private short AV30SelectedFilterEnCurso ;
	private short AV29SelectedFilterPorVencer ;
	private short AV28SelectedFilterPagadas ;
	private short AV15SelectedFilter ;
	private int AV32gxid ;
	private long A4CorredorId ;
	private long A23PCPlanPagoID ;
	private decimal GXt_decimal1 ;
	/// <summary>
	/// Session key prefix for this screen instance, built from gxid at the start of executePrivate.
	/// </summary>
	private String Gxids ;
	private String scmdbuf ;
	private String Gxdynprop1 ;
	private String GXt_char3 ;
	private String Gxdynprop2 ;
	private String Gxdynprop3 ;
	private String Gxdynprop4 ;
	private String Gxdynprop5 ;
	private String Gxdynprop6 ;
	private String Gxdynprop7 ;
	private String Gxdynprop8 ;
	private String Gxdynprop9 ;
	private String Gxdynprop10 ;
	private String Gxdynprop11 ;
	private String Gxdynprop12 ;
	private String Gxdynprop13 ;
	private bool n13ContratanteRut ;
	private bool n4CorredorId ;
	private bool returnInSub ;
	private String AV12GaugeIndicator1 ;
	private String AV13GaugeIndicator2 ;
	private String AV14GaugeIndicator3 ;
	private String A13ContratanteRut ;
	/// <summary>
	/// Accumulated control-property triples, emptied after each copy into the result.
	/// </summary>
	private String Gxdynprop ;
	private String Gxdyncall ;
	private IGxDataStore dsSC3 ;
	private IGxDataStore dsSOF ;
	private IGxDataStore dsDefault ;
	private IDataStoreProvider pr_default ;
	/// <summary>
	/// Fetch buffers for cursor P00002; the n-prefixed arrays record whether the column was NULL.
	/// </summary>
	private String[] P00002_A13ContratanteRut ;
	private bool[] P00002_n13ContratanteRut ;
	private long[] P00002_A4CorredorId ;
	private bool[] P00002_n4CorredorId ;
	private long[] P00002_A23PCPlanPagoID ;
	private SdtPortalCorredorCuotas_Level_DetailSdt aP3_GXM14PortalCorredorCuotas_Level_DetailSdt ;
	private IGxSession Gxwebsession ;
	private GxSimpleCollection<String> AV27cEstados ;
	private GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPProductData> AV22SDPProductDataCollection ;
	private GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPProductData> GXt_objcol_SdtSDPProductData2 ;
	private SdtPortalCorredorCuotas_Level_DetailSdt AV50GXM14PortalCorredorCuotas_Level_DetailSdt ;
}

/// <summary>
/// Supplies the SQL text and the column-to-buffer mapping for the procedure's one cursor.
/// </summary>
public class portalcorredorcuotas_level_detail__default : IDataStoreHelper
{
	/// <summary>
	/// P00002: the payment plans of one contracting party's RUT and one broker, with the columns in
	/// the order of the buffers that initialize hands to the DataStoreProvider.
	/// </summary>
	private static readonly String[] cursorSql = new String[] {
		"SELECT ContratanteRut, CorredorId, PCPlanPagoID FROM PCPlanPago WHERE ContratanteRut = ? AND CorredorId = ? ORDER BY PCPlanPagoID"
	};

	/// <summary>
	/// The cursor number indexes cursorSql directly; only cursor 0 exists.
	/// </summary>
	public String getCursorSql( int cursor )
	{
		return cursorSql[cursor];
	}

	/// <summary>
	/// A NULL RUT becomes an empty string and a NULL broker id becomes 0, with the matching flag
	/// set true. The plan id is read without a NULL check.
	/// </summary>
	public void getResults( int cursor ,
	                        System.Data.IDataRecord rslt ,
	                        Object[] buf )
	{
		((String[]) buf[0])[0] = rslt.IsDBNull(0) ? "" : rslt.GetString(0);
		((bool[]) buf[1])[0] = rslt.IsDBNull(0);
		((long[]) buf[2])[0] = rslt.IsDBNull(1) ? 0 : rslt.GetInt64(1);
		((bool[]) buf[3])[0] = rslt.IsDBNull(1);
		((long[]) buf[4])[0] = rslt.GetInt64(2);
	}
}

}
