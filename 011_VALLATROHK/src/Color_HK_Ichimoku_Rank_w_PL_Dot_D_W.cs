/*
 * Builds one chart indicator that overlays Ichimoku-style lines and clouds, deviation bands around
 * a lagged typical-price average, short and longer typical-price averages, and several groups of
 * conditionally drawn candles. Run first stores the provider in DataProvider, then reads the six
 * parameter fields, derives every series from the bars' high, low and close, and gives the series
 * names and drawing attributes. Only the drawable series are returned in the FormulaPackage. A
 * score series named Total ranks the strict order of close, Tenkan, Kijun and the two Senkou
 * spans. Total is not returned itself; it only decides which bars get the last group of candles.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator listed under the "HK" user category; all computation happens in one pass inside
	/// Run.
	/// </summary>
	[UserCategory( "HK" )]
	public class Color_HK_Ichimoku_Rank_w_PL_Dot_D_W : FormulaBase
	{
		/// <summary>
		/// Each field shares its name, apart from letter case, with a parameter registered in the
		/// constructor. This class never assigns them; Run only reads them as periods, a switch and
		/// band multipliers.
		/// </summary>
		public  double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, BBN, PZ1, PZ2;

		/// <summary>
		/// Registers the six adjustable inputs. Each call gives a name and three numeric strings,
		/// and for every parameter the first value lies between the other two (for example, Pz1 is
		/// 1, with .8 and 2 around it).
		/// </summary>
		public Color_HK_Ichimoku_Rank_w_PL_Dot_D_W()
		{
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Double);
			// Chikou_Plt has the values 0 and 1 around it. Run only tests whether it is exactly 0,
			// so any non-zero value turns the Chikou line on.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// BBN sets the window for both the band midline average and the STDP deviation, so
			// changing it moves the centre and the width together.
			AddParam("BBN", "60", "20", "100", "", FormulaParamType.Double);
			// Pz1 and Pz2 scale the deviation for the inner and outer band pairs. With the
			// defaults, the outer pair lies twice as far from MID as the inner pair.
			AddParam("Pz1", "1", ".8", "2", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "3", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			// Stored before any series is built, because H, L, C, CLOSE and STOCK are all read
			// after this point.
			this.DataProvider = DP;

			// Averages the typical price (H + L + C) / 3 over BBN bars, then shifts it by one bar
			// through REF. The band lines below are built around this shifted value.
			FormulaData MID = REF( MA( ( H + L + C ) / 3, BBN ), 1 );
			MID.Name = "MID";
			MID.SetAttrs( "Width3,ColorBlue" );
			// Inner band: MID plus Pz1 times the deviation of CLOSE over BBN bars. Only MID
			// carries the REF shift; the deviation term does not. Example: MID 100, deviation 2,
			// Pz1 1 gives HL 102 and LL 98.
			FormulaData HL = MID + PZ1 * STDP( CLOSE, BBN );
			HL.Name = "HL";
			HL.SetAttrs( "Width2,ColorBlack" );
			FormulaData LL = MID - PZ1 * STDP( CLOSE, BBN );
			LL.Name = "LL";
			LL.SetAttrs( "Width2,ColorBlack" );
			// Outer band with the Pz2 multiplier. With MID 100, deviation 2 and Pz2 2, HL2 is 104
			// and LL2 is 96.
			FormulaData HL2 = MID + PZ2 * STDP( CLOSE, BBN );
			HL2.Name = "HL2";
			HL2.SetAttrs( "Width2,ColorBlack" );
			FormulaData LL2 = MID - PZ2 * STDP( CLOSE, BBN );
			LL2.Name = "LL2";
			LL2.SetAttrs( "Width2,ColorBlack" );

			// Switches off the text display for the five band lines; they are still returned and
			// drawn.
			SETTEXTVISIBLE( MID, false );
			SETTEXTVISIBLE( HL, false );
			SETTEXTVISIBLE( LL, false );
			SETTEXTVISIBLE( HL2, false );
			SETTEXTVISIBLE( LL2, false );

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: over 9
			// bars the highest high is 110 and the lowest low is 100, so Tenkan is 105.
			FormulaData Tenkan = ( HHV( H, TENKANPERIOD ) + LLV( L, TENKANPERIOD ) ) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs( "ColorCyan" );

			// Same midpoint rule over KIJUNPERIOD bars, 26 by default, so it reacts more slowly
			// than Tenkan.
			FormulaData Kijun = ( HHV( H, KIJUNPERIOD ) + LLV( L, KIJUNPERIOD ) ) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs( "ColorMagenta" );

			// CHIKOU_PLT == 0 is a plain C# comparison, evaluated once per run rather than per
			// bar. When it holds, the whole series is NaN; otherwise the close is referenced with
			// a negative offset of KIJUNPERIOD, the opposite sign to the Senkou shifts.
			FormulaData Chikou = IF( CHIKOU_PLT == 0, double.NaN, REF( C, -KIJUNPERIOD ) );
			Chikou.Name = "Chikou";
			Chikou.SetAttrs( "ColorBlack" );

			// The lower and the higher of Tenkan and Kijun on each bar. The PINM and PDEM fills
			// use them to test whether both lines clear the cloud.
			FormulaData MnTK = MIN( Tenkan, Kijun );
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX( Tenkan, Kijun );
			MxTK.Name = "MxTK";
			( Tenkan >= Kijun ).Name = "BLTK";
			( Tenkan < Kijun ).Name = "BRTK";

			// Average of Tenkan and Kijun, shifted through REF by KIJUNPERIOD bars.
			FormulaData SenkouA = REF( ( Tenkan + Kijun ) / 2, KIJUNPERIOD );
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs( "colorBlue" );
			// Midpoint of the highest high and lowest low over twice KIJUNPERIOD (52 bars by
			// default), shifted by the same KIJUNPERIOD as SenkouA.
			FormulaData SenkouB = REF( ( HHV( H, 2 * KIJUNPERIOD ) + LLV( L, 2 * KIJUNPERIOD ) ) / 2, KIJUNPERIOD );
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs( "Colorred" );
			// The lower and the higher of the two spans per bar; they form the cloud bounds for
			// the PINM and PDEM tests.
			FormulaData MnSAB = MIN( SenkouA, SenkouB );
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX( SenkouA, SenkouB );
			MxSAB.Name = "MxSAB";
			( SenkouA >= SenkouB ).Name = "BLSAB";
			( SenkouA < SenkouB ).Name = "BRSAB";

			// Fills only where the smaller of Tenkan and Kijun is above the larger span, that is,
			// where both lines sit above the whole cloud. Example: Tenkan 105, Kijun 103, spans
			// 101 and 102 gives 103 > 102, so the fill is drawn.
			FormulaData PINM = FILLRGN( MnTK > MxSAB, MnTK, MxSAB );
			PINM.SetAttrs( "Brush#307FFF00" );

			// Mirror of PINM: fills only where the larger of Tenkan and Kijun is below the smaller
			// span. When one line is inside the cloud, neither fill is drawn.
			FormulaData PDEM = FILLRGN( MxTK < MnSAB, MxTK, MnSAB );
			PDEM.SetAttrs( "Brush#30F4A460" );

			// PIB and PDB use strict opposite tests, so on a bar where the spans are equal,
			// neither cloud colour is filled.
			FormulaData PIB = FILLRGN( SenkouA > SenkouB, SenkouA, SenkouB );
			PIB.SetAttrs( "Brush#300000FF" );

			FormulaData PDB = FILLRGN( SenkouB > SenkouA, SenkouA, SenkouB );
			PDB.SetAttrs( "Brush#30FF0000" );

			// Colours the gap between Tenkan and Kijun by which one is higher. As with the cloud,
			// equal values leave the bar unfilled.
			FormulaData PIG = FILLRGN( Tenkan > Kijun, Tenkan, Kijun );
			PIG.SetAttrs( "Brush#3500FFFF" );

			FormulaData PDG = FILLRGN( Kijun > Tenkan, Tenkan, Kijun );
			PDG.SetAttrs( "Brush#30FF00FF" );

			// Text is hidden for the five Ichimoku lines; only their plotted lines and the fills
			// remain visible.
			SETTEXTVISIBLE( Tenkan, false );
			SETTEXTVISIBLE( Kijun, false );
			SETTEXTVISIBLE( Chikou, false );
			SETTEXTVISIBLE( SenkouA, false );
			SETTEXTVISIBLE( SenkouB, false );

			// The ranking works on five series: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun, SMA4
			// SenkouA and SMA5 SenkouB. Each condition below demands one full strict ordering of
			// all five.
			FormulaData SMA1 = CLOSE;
			SMA1.Name = "SMA1";
			FormulaData SMA2 = Tenkan.Clone();
			SMA2.Name = "SMA2";
			FormulaData SMA3 = Kijun.Clone();
			SMA3.Name = "SMA3";
			FormulaData SMA4 = SenkouA.Clone();
			SMA4.Name = "SMA4";
			FormulaData SMA5 = SenkouB.Clone();
			SMA5.Name = "SMA5";
			// Scores 10 only when close > Tenkan > Kijun > SenkouA > SenkouB holds on the bar;
			// otherwise it scores 0.
			FormulaData P10 = IF( SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0 );
			P10.Name = "P10";

			// Every condition requires a complete strict order, so two conditions with different
			// orders can never both be true on one bar. Any tie between two series makes every
			// condition 0.
			FormulaData Con9A = IF( SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0 );
			Con9A.Name = "Con9A";
			FormulaData Con9B = IF( SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0 );
			Con9B.Name = "Con9B";
			FormulaData Con9C = IF( SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0 );
			Con9C.Name = "Con9C";
			FormulaData Con9D = IF( SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0 );
			Con9D.Name = "Con9D";
			// Group totals such as P9 add the 9 or 0 values of their own conditions. The final
			// score is built from the individual terms instead.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";
			FormulaData Con8A = IF( SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0 );
			Con8A.Name = "Con8A";
			FormulaData Con8B = IF( SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0 );
			Con8B.Name = "Con8B";
			FormulaData Con8C = IF( SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0 );
			Con8C.Name = "Con8C";
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";
			FormulaData Con7A = IF( SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0 );
			Con7A.Name = "Con7A";
			FormulaData Con7B = IF( SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0 );
			Con7B.Name = "Con7B";
			FormulaData Con7C = IF( SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0 );
			Con7C.Name = "Con7C";
			FormulaData Con7D = IF( SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0 );
			Con7D.Name = "Con7D";
			FormulaData Con7E = IF( SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0 );
			Con7E.Name = "Con7E";
			FormulaData Con7F = IF( SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0 );
			Con7F.Name = "Con7F";
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";
			FormulaData Con6A = IF( SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0 );
			Con6A.Name = "Con6A";
			FormulaData Con6B = IF( SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0 );
			Con6B.Name = "Con6B";
			FormulaData Con6C = IF( SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0 );
			Con6C.Name = "Con6C";
			FormulaData Con6D = IF( SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0 );
			Con6D.Name = "Con6D";
			FormulaData Con6E = IF( SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0 );
			Con6E.Name = "Con6E";
			FormulaData Con6F = IF( SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0 );
			Con6F.Name = "Con6F";
			FormulaData Con6G = IF( SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0 );
			Con6G.Name = "Con6G";
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";

			FormulaData Con5A = IF( SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0 );
			Con5A.Name = "Con5A";
			FormulaData Con5B = IF( SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0 );
			Con5B.Name = "Con5B";
			FormulaData Con5C = IF( SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0 );
			Con5C.Name = "Con5C";
			FormulaData Con5D = IF( SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0 );
			Con5D.Name = "Con5D";
			FormulaData Con5E = IF( SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0 );
			Con5E.Name = "Con5E";
			FormulaData Con5F = IF( SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0 );
			Con5F.Name = "Con5F";
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";

			FormulaData Con4A = IF( SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0 );
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF( SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0 );
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF( SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0 );
			Con4C.Name = "Con4C";
			FormulaData Con4D = IF( SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0 );
			Con4D.Name = "Con4D";
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";

			FormulaData Con3A = IF( SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0 );
			Con3A.Name = "Con3A";
			FormulaData Con3B = IF( SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0 );
			Con3B.Name = "Con3B";
			FormulaData Con3C = IF( SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0 );
			Con3C.Name = "Con3C";
			FormulaData Con3D = IF( SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0 );
			Con3D.Name = "Con3D";
			FormulaData Con3E = IF( SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0 );
			Con3E.Name = "Con3E";
			FormulaData Con3F = IF( SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0 );
			Con3F.Name = "Con3F";
			FormulaData Con3G = IF( SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0 );
			Con3G.Name = "Con3G";
			FormulaData Con3H = IF( SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0 );
			Con3H.Name = "Con3H";
			FormulaData Con3I = IF( SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0 );
			Con3I.Name = "Con3I";
			FormulaData Con3J = IF( SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0 );
			Con3J.Name = "Con3J";
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";

			FormulaData Con2A = IF( SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0 );
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF( SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0 );
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF( SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0 );
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF( SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0 );
			Con2D.Name = "Con2D";
			FormulaData Con2E = IF( SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0 );
			Con2E.Name = "Con2E";
			FormulaData Con2F = IF( SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0 );
			Con2F.Name = "Con2F";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";

			FormulaData Con1A = IF( SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0 );
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF( SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0 );
			Con1B.Name = "Con1B";
			FormulaData Con1C = IF( SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0 );
			Con1C.Name = "Con1C";
			FormulaData Con1D = IF( SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0 );
			Con1D.Name = "Con1D";
			FormulaData Con1E = IF( SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0 );
			Con1E.Name = "Con1E";
			FormulaData Con1F = IF( SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0 );
			Con1F.Name = "Con1F";
			FormulaData Con1G = IF( SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0 );
			Con1G.Name = "Con1G";
			FormulaData Con1H = IF( SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0 );
			Con1H.Name = "Con1H";
			FormulaData Con1I = IF( SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0 );
			Con1I.Name = "Con1I";
			FormulaData Con1J = IF( SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0 );
			Con1J.Name = "Con1J";
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";

			// The negative scores follow the same pattern. For example, ConM1A's order, read
			// backwards, is Con1I's order, and M10 is the exact reverse of P10.
			FormulaData ConM1A = IF( SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0 );
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF( SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0 );
			ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF( SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0 );
			ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF( SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0 );
			ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF( SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0 );
			ConM1E.Name = "ConM1E";

			FormulaData ConM1F = IF( SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0 );
			ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF( SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0 );
			ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF( SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0 );
			ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF( SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0 );
			ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF( SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0 );
			ConM1J.Name = "ConM1J";
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F +
							 ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";

			FormulaData ConM2A = IF( SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0 );
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF( SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0 );
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF( SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0 );
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF( SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0 );
			ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF( SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0 );
			ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF( SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0 );
			ConM2F.Name = "ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";

			FormulaData ConM3A = IF( SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0 );
			ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF( SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0 );
			ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF( SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0 );
			ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF( SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0 );
			ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF( SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0 );
			ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF( SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0 );
			ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF( SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0 );
			ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF( SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0 );
			ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF( SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0 );
			ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF( SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0 );
			ConM3J.Name = "ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F +
							 ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";

			FormulaData ConM4A = IF( SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0 );
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF( SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0 );
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF( SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0 );
			ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF( SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0 );
			ConM4D.Name = "ConM4D";
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";

			FormulaData ConM5A = IF( SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0 );
			ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF( SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0 );
			ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF( SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0 );
			ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF( SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0 );
			ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF( SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0 );
			ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF( SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0 );
			ConM5F.Name = "ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";

			FormulaData ConM6A = IF( SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0 );
			ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF( SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0 );
			ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF( SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0 );
			ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF( SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0 );
			ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF( SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0 );
			ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF( SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0 );
			ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF( SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0 );
			ConM6G.Name = "ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";

			FormulaData ConM7A = IF( SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0 );
			ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF( SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0 );
			ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF( SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0 );
			ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF( SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0 );
			ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF( SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0 );
			ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF( SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0 );
			ConM7F.Name = "ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";

			FormulaData ConM8A = IF( SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0 );
			ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF( SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0 );
			ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF( SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0 );
			ConM8C.Name = "ConM8C";
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";

			FormulaData ConM9A = IF( SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0 );
			ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF( SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0 );
			ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF( SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0 );
			ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF( SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0 );
			ConM9D.Name = "ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";

			// Scores -10 only for SenkouB > SenkouA > Kijun > Tenkan > close, the reverse of the
			// P10 order.
			FormulaData M10 = IF( SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0 );
			M10.Name = "M10";


			// Adds the individual condition terms listed, with P10 and M10, into one per-bar
			// score. Example: close 110, Tenkan 108, Kijun 106, SenkouA 104, SenkouB 102 matches
			// only P10, so the score is 10. If Kijun is 109 instead, Con9B matches and the score
			// is 9. An order that none of the added terms covers scores 0.
			FormulaData Eq = P10 + Con9A + Con9B + Con9C + Con9D + Con8A + Con8B + Con8C
							 + Con7A + Con7B + Con7C + Con7D + Con7E + Con7F + Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G
							 + Con5A + Con5B + Con5C + Con5D + Con5E + Con5F + Con4A + Con4B + Con4C + Con4D + Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J
							 + Con2A + Con2B + Con2C + Con2D + Con2E + Con2F + Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J
							 + ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J
							 + ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F
							 + ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J
							 + ConM4A + ConM4B + ConM4C + ConM4D
							 + ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F
							 + ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F
							 + ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F
							 + ConM8A + ConM8B + ConM8C
							 + ConM9A + ConM9B + ConM9C + ConM9D
							 + M10;
			Eq.Name = "Total";
			Eq.SetAttrs( "Width2,ColorBlack" );
			// Total shifted one bar through REF. The last candle group compares Total with it to
			// tell whether the score has moved up or down.
			FormulaData EqD = REF( Eq, 1 );
			EqD.Name = "RT";
			EqD.SetAttrs( "width2,ColorBlue" );

			// Typical price averaged over 3 bars and shifted by one bar; the first two candle
			// groups and the green fills use it.
			FormulaData aaa = REF( MA( ( H + L + C ) / 3, 3 ), 1 );
			aaa.Name = "DD";
			aaa.SetAttrs( "Width2,ColorDarkGreen" );
			// The same 3-bar average shifted one bar further, so comparing aaa with bbb shows
			// whether that average rose or fell.
			FormulaData bbb = REF( aaa, 1 );
			bbb.Name = "DD1";
			bbb.SetAttrs( "Width2,ColorDarkGreen" );
			// A 15-bar typical-price average with the same one-bar shift; the second candle group
			// is measured against it.
			FormulaData ccc = REF( MA( ( H + L + C ) / 3, 15 ), 1 );
			ccc.Name = "WD";
			ccc.SetAttrs( "Width3,ColorRed" );

			SETTEXTVISIBLE( aaa, false );
			SETTEXTVISIBLE( bbb, false );
			SETTEXTVISIBLE( ccc, false );

			
			// The lighter fill marks bars where the short average rose against its shifted copy,
			// and the other fill marks bars where it fell. Equal values get neither.
			FormulaData AAAA = FILLRGN( aaa > bbb, aaa, bbb );
			AAAA.SetAttrs( "Brush#5000FF00" );
			FormulaData BBBB = FILLRGN( aaa < bbb, aaa, bbb );
			BBBB.SetAttrs( "Brush#80008000" ); 

			// CUp and CDown split every bar by close against the previous close. A tie counts as
			// up, so a close of 50 after 50 is CUp.
			FormulaData CUp = CLOSE >= REF( CLOSE, 1 );
			CUp.Name = "Closeup";
			FormulaData CDown = CLOSE < REF( CLOSE, 1 );
			CDown.Name = "CloseDn";

			// First candle group, against aaa. On each bar at most one of the four candles is
			// non-NaN, because the close-versus-aaa tests and CUp/CDown are complementary. Up bars
			// get a white brush, down bars a filled one, with red below aaa and blue at or above
			// it.
			FormulaData wgl = IF( CLOSE<aaa & CUp, STOCK, double.NaN );
			wgl.Name = "AA1";
			wgl.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORRed" );

			FormulaData wgl1 = IF( CLOSE<aaa & CDown, STOCK, double.NaN );
			wgl1.Name = "AA2";
			wgl1.SetAttrs( "width2,MONOSTOCK,BRUSHRed,COLORRed" );

			FormulaData wgl2 = IF( CLOSE >= aaa & CUp, STOCK, double.NaN );
			wgl2.Name = "AA3";
			wgl2.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );

			FormulaData wgl3 = IF( CLOSE >= aaa & CDown, STOCK, double.NaN );
			wgl3.Name = "AA4";
			wgl3.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );

			// Second group, with the same colour scheme measured against the 15-bar ccc. It is
			// built independently, so a bar can carry candles from both groups.
			FormulaData wgl4 = IF( CLOSE < ccc & CUp, STOCK, double.NaN );
			wgl4.Name = "AA5";
			wgl4.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORRed" );

			FormulaData wgl5 = IF( CLOSE < ccc & CDown, STOCK, double.NaN );
			wgl5.Name = "AA6";
			wgl5.SetAttrs( "width2,MONOSTOCK,BRUSHRed,COLORRed" );

			FormulaData wgl6 = IF( CLOSE >= ccc & CUp, STOCK, double.NaN );
			wgl6.Name = "AA7";
			wgl6.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );

			FormulaData wgl7 = IF( CLOSE >= ccc & CDown, STOCK, double.NaN );
			wgl7.Name = "AA8";
			wgl7.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );

			// Third group, driven by the score. Red needs Total below 0 and below its previous
			// value; blue needs Total at 0 or above and at least its previous value. These are not
			// complementary: Total -3 after -5 draws no candle from this group.
			FormulaData wgl8 = IF( Eq < 0 & Eq < EqD & CUp, STOCK, double.NaN );
			wgl8.Name = "AA9";
			wgl8.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORRed" );

			FormulaData wgl9 = IF( Eq < 0 & Eq < EqD & CDown, STOCK, double.NaN );
			wgl9.Name = "AA10";
			wgl9.SetAttrs( "width2,MONOSTOCK,BRUSHRed,COLORRed" );

			FormulaData wgl10 = IF( Eq >= 0 & Eq >= EqD & CUp, STOCK, double.NaN );
			wgl10.Name = "AA11";
			wgl10.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );

			FormulaData wgl11 = IF( Eq >= 0 & Eq >= EqD & CDown, STOCK, double.NaN );
			wgl11.Name = "AA12";
			wgl11.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );

			// Hides the text for all twelve candle series; the candles are still drawn.
			SETTEXTVISIBLE( wgl, false );
			SETTEXTVISIBLE( wgl1, false );
			SETTEXTVISIBLE( wgl2, false );
			SETTEXTVISIBLE( wgl3, false );
			SETTEXTVISIBLE( wgl4, false );
			SETTEXTVISIBLE( wgl5, false );
			SETTEXTVISIBLE( wgl6, false );
			SETTEXTVISIBLE( wgl7, false );
			SETTEXTVISIBLE( wgl8, false );
			SETTEXTVISIBLE( wgl9, false );
			SETTEXTVISIBLE( wgl10, false );
			SETTEXTVISIBLE( wgl11, false );

			// Returns the bands, the Ichimoku lines and fills, the three averages with their
			// fills, and the twelve candle series. Total, RT, the rank terms and the up/down flags
			// are not part of the package.
			return new FormulaPackage( new FormulaData[] {
				MID, HL, LL, HL2, LL2,
				Tenkan, Kijun, Chikou, SenkouA, SenkouB,
				PINM, PDEM, PIB, PDB, PIG, PDG,
				aaa,
				bbb,
				ccc,
				AAAA,BBBB,
				wgl,
				wgl1,
				wgl2,
				wgl3,
				wgl4,
				wgl5,
				wgl6,
				wgl7,
				wgl8,
				wgl9,
				wgl10,
				wgl11
			}, "" );
		}

		/// <summary>
		/// Display name reported for this indicator.
		/// </summary>
		public override string LongName => "Clouds";
		/// <summary>
		/// Fixed descriptive text about the Ichimoku technique; nothing in Run reads it.
		/// </summary>
		public override string Description => "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
	}
}
