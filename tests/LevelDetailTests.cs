/*
 * Tests the installments level detail against a SQLite file rebuilt once per run, holding one
 * payment plan: id 501 for corredor 7 and RUT 11111111-1. It checks the returned SDT and its
 * dynamic-property JSON. It also checks how the filter flags pass through the process-wide
 * session: a gxid seen before picks up session filter values, while a new gxid starts with every
 * filter on.
 */
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Programs.sdplusbaseobjects;
using Mono.Data.Sqlite;
using Xunit;

// The "&SelectedFilter..." session keys are shared by every gxid: no two tests run at once.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace PortalCorredores.Tests
{
	public class LevelDetailTests
	{
		/// <summary>
		/// This is the encoded state list that ends the Componentcuotas call when all four filters
		/// are on.
		/// </summary>
		private const string AllStates = "%5B%22Vencidas%22%2C%22En%20curso%22%2C%22Por%20vencer%22%2C%22Pagadas%22%5D";
		/// <summary>
		/// The throwaway context is enough to read the session, because every context returns the
		/// same process-wide store written by the objects.
		/// </summary>
		private static readonly IGxSession Session = new GxContext( ).GetSession( );

		/// <summary>
		/// The Default data store of App.config, made from the schema with one payment plan.
		/// </summary>
		static LevelDetailTests( )
		{
			// File.Delete does not throw for a missing file, so every run starts from the schema
			// alone.
			string file = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "tests.db" );
			File.Delete( file );
			using ( SqliteConnection connection = new SqliteConnection( "Data Source=" + file ) )
			{
				connection.Open( );
				using ( SqliteCommand command = connection.CreateCommand( ) )
				{
					command.CommandText = File.ReadAllText( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "schema.sql" ) ) + "INSERT INTO PCPlanPago VALUES (501, 7, '11111111-1');";
					command.ExecuteNonQuery( );
				}
			}
		}

		/// <summary>
		/// The RUT is always the one inserted, and the gxid keeps each visit's session keys apart.
		/// </summary>
		private static SdtPortalCorredorCuotas_Level_DetailSdt Visit( long corredorId, int gxid )
		{
			return new portalcorredorcuotas_level_detail( ).executeUdp( corredorId, "11111111-1", gxid );
		}

		[Fact]
		public void LevelDetailOfAPaymentPlan( )
		{
			// Corredor 7 matches the inserted plan, and gxid 101 is new, so all four filter flags
			// are 1.
			SdtPortalCorredorCuotas_Level_DetailSdt sdt = Visit( 7, 101 );
			Assert.Equal( 501, sdt.gxTpr_Pcplanpagoid );
			Assert.Equal( 7, sdt.gxTpr_Corredorid );
			Assert.Equal( "11111111-1", sdt.gxTpr_Contratanterut );
			Assert.Equal( new short[] { 1, 1, 1, 1 }, new short[] { sdt.gxTpr_Selectedfiltervencidas, sdt.gxTpr_Selectedfilterencurso, sdt.gxTpr_Selectedfilterporvencer, sdt.gxTpr_Selectedfilterpagadas } );
			Assert.StartsWith( "[ [\"Form\",\"Caption\",\"Cuotas\"], [\"Filter1_caption\",\"Class\",\"ProductListFilterTextSelected\"], [\"Filter1_line\",\"Visible\",\"True\"], ", sdt.gxTpr_Gxdynprop );
			Assert.EndsWith( "[\"Componentcuotas\",\"Object\",\"sd:cuotassd?7,11111111-1," + AllStates + "\"] ]", sdt.gxTpr_Gxdynprop );
			Assert.Equal( "[  ]", sdt.gxTpr_Gxdyncall );
			Assert.Equal( new sdpgetradialgaugewhite( ).executeUdp( 20 ), sdt.gxTpr_Gaugeindicator1 );
			Assert.Equal( new sdpgetradialgaugewhite( ).executeUdp( 78 ), sdt.gxTpr_Gaugeindicator3 );
		}

		[Fact]
		public void LaterVisitKeepsAFilterTurnedOffThroughTheSessionAndAFirstVisitTurnsItOn( )
		{
			// The first visit of gxid 102 marks the gxid in the session and stores each filter
			// under a key prefixed with the gxid.
			Visit( 7, 102 );
			Assert.Equal( "true", Session.Get( "gxid_     102" ) );
			Assert.Equal( "   1", Session.Get( "gxid_     102gxvar_Selectedfilterpagadas" ) );
			// After the session's Pagadas value is set to 0, a second visit with the same gxid
			// does several things: it reads the flag as 0, uses the unselected class for Filter4,
			// hides its line, drops Pagadas from the state list and from "&cEstados", and rewrites
			// the gxid key to "   0".
			new sdpwebserversessionnumset_services( ).execute( "&SelectedFilterPagadas", "0" );
			SdtPortalCorredorCuotas_Level_DetailSdt later = Visit( 7, 102 );
			Assert.Equal( 0, later.gxTpr_Selectedfilterpagadas );
			Assert.EndsWith( "[\"Filter4_caption\",\"Class\",\"ProductListFilterText\"], [\"Filter4_line\",\"Visible\",\"False\"], [\"Componentcuotas\",\"Object\",\"sd:cuotassd?7,11111111-1,%5B%22Vencidas%22%2C%22En%20curso%22%2C%22Por%20vencer%22%5D\"] ]", later.gxTpr_Gxdynprop );
			Assert.Equal( "[\"Vencidas\",\"En curso\",\"Por vencer\"]", Session.Get( "&cEstados" ) );
			Assert.Equal( "   0", Session.Get( "gxid_     102gxvar_Selectedfilterpagadas" ) );
			// Gxid 103 has never been seen, so Pagadas comes back on even though the session value
			// set above was not reset.
			SdtPortalCorredorCuotas_Level_DetailSdt first = Visit( 7, 103 );
			Assert.Equal( 1, first.gxTpr_Selectedfilterpagadas );
			Assert.EndsWith( AllStates + "\"] ]", first.gxTpr_Gxdynprop );
		}

		[Fact]
		public void NoPaymentPlanLeavesTheSdtAsCreatedAndStillWritesTheSession( )
		{
			// Corredor 8 has no plan, so the SDT fields keep their initial 0 and "", yet the gxid
			// marker and the filter keys are still written.
			SdtPortalCorredorCuotas_Level_DetailSdt sdt = Visit( 8, 104 );
			Assert.Equal( 0, sdt.gxTpr_Pcplanpagoid );
			Assert.Equal( "", sdt.gxTpr_Contratanterut );
			Assert.Equal( "", sdt.gxTpr_Gxdynprop );
			Assert.Equal( "", sdt.gxTpr_Gaugeindicator1 );
			Assert.Equal( "true", Session.Get( "gxid_     104" ) );
			Assert.Equal( "   1", Session.Get( "gxid_     104gxvar_Selectedfiltervencidas" ) );
		}
	}
}
