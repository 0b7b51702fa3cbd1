/*
 * Builds chart series from the data provider's price bars: ATR bands around a twice-smoothed
 * typical price, Ichimoku lines with shaded regions, a short pivot band, and bar overlays whose
 * colour depends on the DALDARA input. Run is one straight pass with no state kept between calls.
 * It first binds the provider, then builds each series from earlier ones: the averages feed the
 * bands, Tenkan and Kijun feed the cloud and fills, and the Butterworth filters feed the A flags
 * and Total. Every AA overlay tests DALDARA as well as its own conditions, so one setting decides
 * which overlays can draw. Only the series listed in the returned package are plotted.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart formula that draws ATR bands around a smoothed typical-price average, an Ichimoku
	/// cloud and short pivot lines, and colours bars by the scheme chosen with DALDARA.
	/// </summary>
	[UserCategoryAttribute( "HK"     )]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_X4_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{

		/// <summary>
		/// Length of the typical-price average behind MID, and so behind Base and all nine bands.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// TENKANPERIOD and KIJUNPERIOD are the HHV/LLV lookbacks for Tenkan and Kijun. KIJUNPERIOD
		/// also sets how far Chikou, SenkouA and SenkouB are shifted.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Only an exact 0 hides Chikou, by filling it with NaN. Any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run tests this with exact equality. A fractional value such as 2.5 matches no scheme and
		/// leaves all AA overlays empty.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_BMA_Divide_BMA_X4_3_Thru_60_IC_ATR_Bands_PL_Dots():base()
		{
			AddParam( "BBN", "60", "10", "100", "", FormulaParamType.DEFAULT );
			AddParam( "P1", "1", ".8", "3", "", FormulaParamType.DEFAULT );
			AddParam( "P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT );
			AddParam( "TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT );
			AddParam( "KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT );
			AddParam( "Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT );
			// DALDARA picks the bar colouring. 0 colours nothing, because no branch below tests for
			// it. 1 follows the change in Total, 2 to 21 follow a single filter pair (A1 to A20),
			// 22 uses the pivot lines and 23 uses Tenkan and Kijun.
			AddParam( "DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT );
		}

		/// <summary>
		/// Builds every series from this call's provider and returns the plotted ones. The order of
		/// steps matters only because each series is built from ones defined above it.
		/// </summary>
		override public FormulaPackage Run( IDataProvider DP )
		{

			// Assigned before any series is built, because every later series is built from price
			// data taken from this provider.
			DataProvider = DP;

			// Averages (H + L + C) / 3 over BBN bars and shifts it one bar back, so each bar sees
			// the previous bar's average. A bar with H 12, L 8, C 10 contributes 10.
			FormulaData MID = REF( MA(( H + L + C )/3, BBN), 1 );
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Smooths MID again over a fixed 60 bars, whatever BBN is. All bands and Cen are
			// centred on this series, so it needs more history than MID before it has values.
			FormulaData Base = MA( MID, 60 );
			Base.Name = "Base";
			// A is the 10-bar ATR; multiplying by 1 leaves it unchanged. TR averages it over 60
			// bars and sets the width of every band.
			FormulaData A = 1 * ATR( 10 );
			A.Name = "A";
			FormulaData TR = MA( A, 60 );
			TR.Name = "TR";
			// The bands are symmetric multiples of TR around Base. With Base 100 and TR 2: UB4
			// 113.7, UB3 108.5, UB2 105.236, UB1 103.236. On the lower side: LB1 96.764, LB2
			// 94.764, LB3 91.5, LB4 86.3.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE( UB4 ,false );
			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE( UB3 ,false );
			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE( UB2 ,false );
			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE( UB1 ,false );
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE( Cen ,false );
			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE( LB1 ,false );
			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE( LB2 ,false );
			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE( LB3 ,false );
			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE( LB4 ,false );
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. If the high is
			// 110 and the low is 100 over that span, Tenkan is 105.
			FormulaData Tenkan = ( HHV( H, TENKANPERIOD ) + LLV( L, TENKANPERIOD ) )/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = ( HHV( H, KIJUNPERIOD ) + LLV( L, KIJUNPERIOD ) )/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The negative offset makes each bar show the close from KIJUNPERIOD bars ahead of it
			// (26 by default). The condition is evaluated once per call, so the whole series is
			// either shown or NaN.
			FormulaData Chikou = IF( CHIKOU_PLT == 0, double.NaN, REF( C, -KIJUNPERIOD ) );
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun. They bound the PGTK and PRTK fills and the
			// three zones of the DALDARA 23 overlays.
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// The Tenkan/Kijun midpoint, shifted KIJUNPERIOD bars forward, so each bar shows the
			// value from KIJUNPERIOD bars earlier.
			FormulaData SenkouA = REF( ( Tenkan + Kijun )/2, KIJUNPERIOD );
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint of the range over twice KIJUNPERIOD (52 bars by default), shifted forward
			// by the same KIJUNPERIOD as SenkouA, so both cloud edges line up.
			FormulaData SenkouB = REF( ( HHV( H, ( 2 * KIJUNPERIOD ) ) + LLV( L, ( 2 * KIJUNPERIOD ) ) )/2, KIJUNPERIOD );
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// Shades only where both Tenkan and Kijun lie above the whole cloud. Example: Tenkan
			// 105, Kijun 103, SenkouA 101, SenkouB 99 gives MnTK 103 > MxSAB 101, so 101 to 103 is
			// filled. PRTK is the mirror case, with both lines below the cloud.
			FormulaData PGTK = FILLRGN( MnTK > MxSAB, MnTK, MxSAB );
			PGTK.SetAttrs("Brush#307FFF00");
			FormulaData PRTK = FILLRGN ( MxTK < MnSAB, MxTK, MnSAB );
			PRTK.SetAttrs("Brush#30F4A460");
			// The two cloud fills use strict, opposite conditions, so bars where SenkouA equals
			// SenkouB are filled by neither. The PBTK/PRTKn pair below behaves the same when
			// Tenkan equals Kijun.
			FormulaData PBCloud = FILLRGN( SenkouA > SenkouB, SenkouA , SenkouB );
			PBCloud.SetAttrs( "Brush#300000FF" );
			FormulaData PRCloud = FILLRGN( SenkouB > SenkouA, SenkouA, SenkouB );
			PRCloud.SetAttrs( "Brush#30FF0000" );
			FormulaData PBTK = FILLRGN( Tenkan > Kijun, Tenkan , Kijun );
			PBTK.SetAttrs( "Brush#3500FFFF" );
			FormulaData PRTKn = FILLRGN( Kijun > Tenkan, Tenkan , Kijun );
			PRTKn.SetAttrs( "Brush#30FF00FF" );
			SETTEXTVISIBLE( Tenkan ,false );
			SETTEXTVISIBLE( Kijun ,false );
			SETTEXTVISIBLE( Chikou ,false );
			SETTEXTVISIBLE( SenkouA ,false );
			SETTEXTVISIBLE( SenkouB ,false );
			// DD is the 3-bar typical-price average taken from the previous bar, and DD1 is one
			// bar older still. PLmx and PLmn below bound the short pivot band that the DALDARA 22
			// scheme uses.
			FormulaData DD = REF( MA( ( H + L + C )/3, 3 ), 1 );
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF( DD, 1 );
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar typical-price average shifted one bar. It is only plotted; no colouring
			// rule reads it.
			FormulaData WD = REF( MA( ( H + L + C )/3, 15 ), 1 );
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower of DD and DD1, whichever is newer.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE( DD ,false );
			SETTEXTVISIBLE( DD1 ,false );
			SETTEXTVISIBLE( WD ,false );
			// Fills between DD and DD1, in one brush where DD rose against DD1 and in another
			// where it fell. Bars with DD equal to DD1 get no fill.
			FormulaData PLBx = FILLRGN( DD > DD1, DD , DD1 );
			PLBx.SetAttrs( "Brush#5000FF00" );
			FormulaData PLRx = FILLRGN( DD < DD1, DD, DD1 );
			PLRx.SetAttrs( "Brush#80008000" );
			// Thirty-five two-pole Butterworth filters of the open/close midpoint. Periods step by
			// 3 from 3 (B1) to 60 (B20), then by 12 from 72 (B21) to 240 (B35).
			FormulaData B1 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 3 );
			B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 6 );
			B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 9 );
			B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 12 );
			B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 15 );
			B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 18 );
			B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 21 );
			B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 24 );
			B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 27 );
			B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 30 );
			B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 33 );
			B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 36 );
			B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 39 );
			B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 42 );
			B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 45 );
			B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 48 );
			B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 51 );
			B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 54 );
			B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 57 );
			B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 60 );
			B20.Name = "B20";
			FormulaData B21 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 72 );
			B21.Name = "B21";
			FormulaData B22 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 84 );
			B22.Name = "B22";
			FormulaData B23 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 96 );
			B23.Name = "B23";
			FormulaData B24 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 108 );
			B24.Name = "B24";
			FormulaData B25 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 120 );
			B25.Name = "B25";
			FormulaData B26 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 132 );
			B26.Name = "B26";
			FormulaData B27 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 144 );
			B27.Name = "B27";
			FormulaData B28 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 156 );
			B28.Name = "B28";
			FormulaData B29 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 168 );
			B29.Name = "B29";
			FormulaData B30 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 180 );
			B30.Name = "B30";
			FormulaData B31 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 192 );
			B31.Name = "B31";
			FormulaData B32 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 204 );
			B32.Name = "B32";
			FormulaData B33 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 216 );
			B33.Name = "B33";
			FormulaData B34 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 228 );
			B34.Name = "B34";
			FormulaData B35 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE )/2, 240 );
			B35.Name = "B35";
			// Each flag compares two filters: 1 when the shorter one is strictly above the longer,
			// else 0 (a tie counts as 0). A1 to A5 pair Bn with B4n, and A6 to A20 pair Bn with
			// Bn+15. In every pair the longer period is four times the shorter: A1 is 3 vs 12, A6
			// is 18 vs 72, A20 is 60 vs 240.
			FormulaData A1 = IF( B1 - B4 > 0, 1, 0 );
			A1.Name = "A1";
			FormulaData A2 = IF( B2 - B8 > 0, 1, 0 );
			A2.Name = "A2";
			FormulaData A3 = IF( B3 - B12 > 0, 1, 0 );
			A3.Name = "A3";
			FormulaData A4 = IF( B4 - B16 > 0, 1, 0 );
			A4.Name = "A4";
			FormulaData A5 = IF( B5 - B20 > 0, 1, 0 );
			A5.Name = "A5";
			FormulaData A6 = IF( B6 - B21 > 0, 1, 0 );
			A6.Name = "A6";
			FormulaData A7 = IF( B7 - B22 > 0, 1, 0 );
			A7.Name = "A7";
			FormulaData A8 = IF( B8 - B23 > 0, 1, 0 );
			A8.Name = "A8";
			FormulaData A9 = IF( B9 - B24 > 0, 1, 0 );
			A9.Name = "A9";
			FormulaData A10 = IF( B10 - B25 > 0, 1, 0 );
			A10.Name = "A10";
			FormulaData A11 = IF( B11 - B26 > 0, 1, 0 );
			A11.Name = "A11";
			FormulaData A12 = IF( B12 - B27 > 0, 1, 0 );
			A12.Name = "A12";
			FormulaData A13 = IF( B13 - B28 > 0, 1, 0 );
			A13.Name = "A13";
			FormulaData A14 = IF( B14 - B29 > 0, 1, 0 );
			A14.Name = "A14";
			FormulaData A15 = IF( B15 - B30 > 0, 1, 0 );
			A15.Name = "A15";
			FormulaData A16 = IF( B16 - B31 > 0, 1, 0 );
			A16.Name = "A16";
			FormulaData A17 = IF( B17 - B32 > 0, 1, 0 );
			A17.Name = "A17";
			FormulaData A18 = IF( B18 - B33 > 0, 1, 0 );
			A18.Name = "A18";
			FormulaData A19 = IF( B19 - B34 > 0, 1, 0 );
			A19.Name = "A19";
			FormulaData A20 = IF( B20 - B35 > 0, 1, 0 );
			A20.Name = "A20";
			// Counts how many of the twenty flags are set, so it runs from 0 to 20. DALDARA 1 only
			// looks at whether this count fell from the previous bar.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Closeup includes an unchanged close and CloseDn is strictly lower, so each bar with
			// a previous close falls in exactly one of them. That keeps the white-brush and
			// solid-brush overlays of each colour from drawing on the same bar.
			FormulaData Closeup = CLOSE >= REF( CLOSE, 1 );
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF( CLOSE, 1 );
			CloseDn.Name = "CloseDn";
			// The AA1 to AA4 chains test DALDARA against 1 to 21 in turn, and at most one branch can
			// match. AA1 and AA2 mark the bearish side (Total falling for DALDARA 1, or the chosen
			// flag at 0), and AA3 and AA4 mark the bullish side (Total not falling, or the flag at
			// 1). Any other DALDARA yields NaN, so those series draw nothing.
			FormulaData AA1 = IF ( ( DALDARA == 1 ) & ( Total < ( REF( Total, 1 ) ) ) & ( Closeup ), STOCK, IF( ( DALDARA == 2 ) & ( A1 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 3 ) & ( A2 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 4 ) & ( A3 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 5 ) & ( A4 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 6 ) & ( A5 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 7 ) & ( A6 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 8 ) & ( A7 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 9 ) & ( A8 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 10 ) & ( A9 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 11 ) & ( A10 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 12 ) & ( A11 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 13 ) & ( A12 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 14 ) & ( A13 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 15 ) & ( A14 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 16 ) & ( A15 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 17 ) & ( A16 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 18 ) & ( A17 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 19 ) & ( A18 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 20 ) & ( A19 == 0 ) & ( Closeup ), STOCK, IF( ( DALDARA == 21 ) & ( A20 == 0 ) & ( Closeup ), STOCK, double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
			// DALDARA k from 2 to 21 reads flag A(k-1). The default of 2 therefore uses A1, the
			// 3-bar filter against the 12-bar one.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// DALDARA 1 example: Total goes from 14 to 12 and the close drops, so this overlay
			// draws the bar. If Total had stayed at 14, AA4 would draw it instead, because AA3 and
			// AA4 use >= on Total.
			FormulaData AA2 = IF ( ( DALDARA == 1 ) & ( Total < ( REF( Total, 1 ) ) ) & ( CloseDn ), STOCK, IF( ( DALDARA == 2 ) & ( A1 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 3 ) & ( A2 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 4 ) & ( A3 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 5 ) & ( A4 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 6 ) & ( A5 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 7 ) & ( A6 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 8 ) & ( A7 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 9 ) & ( A8 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 10 ) & ( A9 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 11 ) & ( A10 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 12 ) & ( A11 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 13 ) & ( A12 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 14 ) & ( A13 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 15 ) & ( A14 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 16 ) & ( A15 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 17 ) & ( A16 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 18 ) & ( A17 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 19 ) & ( A18 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 20 ) & ( A19 == 0 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 21 ) & ( A20 == 0 ) & ( CloseDn ), STOCK, double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3 = IF ( ( DALDARA == 1 ) & ( Total >= ( REF( Total, 1 ) ) ) & ( Closeup ), STOCK, IF( ( DALDARA == 2 ) & ( A1 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 3 ) & ( A2 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 4 ) & ( A3 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 5 ) & ( A4 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 6 ) & ( A5 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 7 ) & ( A6 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 8 ) & ( A7 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 9 ) & ( A8 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 10 ) & ( A9 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 11 ) & ( A10 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 12 ) & ( A11 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 13 ) & ( A12 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 14 ) & ( A13 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 15 ) & ( A14 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 16 ) & ( A15 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 17 ) & ( A16 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 18 ) & ( A17 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 19 ) & ( A18 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 20 ) & ( A19 == 1 ) & ( Closeup ), STOCK, IF( ( DALDARA == 21 ) & ( A20 == 1 ) & ( Closeup ), STOCK, double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF ( ( DALDARA == 1 ) & ( Total >= ( REF( Total, 1 ) ) ) & ( CloseDn ), STOCK, IF( ( DALDARA == 2 ) & ( A1 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 3 ) & ( A2 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 4 ) & ( A3 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 5 ) & ( A4 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 6 ) & ( A5 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 7 ) & ( A6 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 8 ) & ( A7 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 9 ) & ( A8 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 10 ) & ( A9 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 11 ) & ( A10 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 12 ) & ( A11 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 13 ) & ( A12 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 14 ) & ( A13 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 15 ) & ( A14 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 16 ) & ( A15 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 17 ) & ( A16 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 18 ) & ( A17 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 19 ) & ( A18 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 20 ) & ( A19 == 1 ) & ( CloseDn ), STOCK, IF( ( DALDARA == 21 ) & ( A20 == 1 ) & ( CloseDn ), STOCK, double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 colours by where the close sits against the pivot band: red below PLmn, blue
			// at or above PLmx, and gold between them (or on PLmn).
			FormulaData AA5 = IF( ( DALDARA == 22 ) & ( CLOSE < PLmn ) & Closeup, STOCK, double.NaN );
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF( ( DALDARA == 22 ) & ( CLOSE < PLmn ) & CloseDn, STOCK, double.NaN );
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF( ( DALDARA == 22 ) & ( CLOSE >= PLmx ) & Closeup, STOCK, double.NaN );
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF( ( DALDARA == 22 ) & ( CLOSE >= PLmx ) & CloseDn, STOCK, double.NaN );
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF( ( DALDARA == 22 ) & ( CLOSE >= PLmn ) & ( CLOSE < PLmx ) & Closeup, STOCK, double.NaN );
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF( ( DALDARA == 22 ) & ( CLOSE >= PLmn ) & ( CLOSE < PLmx ) & CloseDn, STOCK, double.NaN );
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three-way split against the lower and upper of Tenkan and
			// Kijun.
			FormulaData AA11 = IF( ( DALDARA == 23 ) & ( CLOSE < MnTK ) & Closeup, STOCK, double.NaN );
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF( ( DALDARA == 23 ) & ( CLOSE < MnTK ) & CloseDn, STOCK, double.NaN );
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF( ( DALDARA == 23 ) & ( CLOSE >= MxTK ) & Closeup, STOCK, double.NaN );
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF( ( DALDARA == 23 ) & ( CLOSE >= MxTK ) & CloseDn, STOCK, double.NaN );
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF( ( DALDARA == 23 ) & ( CLOSE >= MnTK ) & ( CLOSE < MxTK ) & Closeup, STOCK, double.NaN );
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF( ( DALDARA == 23 ) & ( CLOSE >= MnTK ) & ( CLOSE <  MxTK ) & CloseDn, STOCK, double.NaN );
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE( AA1 ,false );
			SETTEXTVISIBLE( AA2 ,false );
			SETTEXTVISIBLE( AA3 ,false );
			SETTEXTVISIBLE( AA4 ,false );
			SETTEXTVISIBLE( AA5 ,false );
			SETTEXTVISIBLE( AA6 ,false );
			SETTEXTVISIBLE( AA7 ,false );
			SETTEXTVISIBLE( AA8 ,false );
			SETTEXTVISIBLE( AA9 ,false );
			SETTEXTVISIBLE( AA10 ,false );
			SETTEXTVISIBLE( AA11 ,false );
			SETTEXTVISIBLE( AA12 ,false );
			SETTEXTVISIBLE( AA13 ,false );
			SETTEXTVISIBLE( AA14 ,false );
			SETTEXTVISIBLE( AA15 ,false );
			SETTEXTVISIBLE( AA16 ,false );
			// The package holds only the plotted series. MID, Base, A, TR, the B filters, the A
			// flags and Total feed the calculation but are not returned.
			return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, PGTK, PRTK, PBCloud, PRCloud, PBTK, PRTKn, DD, DD1, WD, PLBx, PLRx, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		
		}

		/// <summary>
		/// Display name shown for this formula. Description below returns an empty string.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

}
