/*
 * Builds a chart overlay for one symbol from its high, low and close series. It draws ATR-scaled
 * bands around a twice-smoothed typical-price average, Ichimoku-style Tenkan, Kijun, Chikou and
 * Senkou lines with shaded regions, and short typical-price averages with rising and falling
 * fills. It also builds a set of bar-colouring series. Run does all the work: it reads the
 * parameter fields, derives each series from earlier ones, and returns the drawable ones in one
 * package. The colouring depends on a high-low index with twenty lookbacks and on the DALDARA
 * mode, which decides which group of AA series can paint bars; the others stay NaN.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{

	/// <summary>
	/// HK_OB20BRALEMEX HiLo Index 5 Thru 100 IC ATR Bands PL Dots
	/// </summary>
	[UserCategory( "HK" )]
	public class DALDARA_HK_OB20_BRALEMEX_HiLo_Index_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{

		/// <summary>
		/// Run reads BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA but never assigns them,
		/// so their values come from outside this class; the constructor registers parameters under
		/// matching names. BBN is the averaging length of MID, so it sets the centre of every band.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// TENKANPERIOD is the high-low window of Tenkan; a larger value makes Tenkan slower and
		/// closer to Kijun.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// KIJUNPERIOD serves four roles: it is Kijun's window, the Chikou shift, the delay applied
		/// to both Senkou lines, and half of Senkou B's window. With the default of 26, Senkou B
		/// spans 52 bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// CHIKOU_PLT works as an on/off switch: exactly zero makes Chikou NaN on every bar, and
		/// any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Each AA series compares DALDARA for exact equality with whole numbers, so a fractional
		/// value such as 2.5 selects no mode.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_BRALEMEX_HiLo_Index_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{

			// The three numeric strings read as default, low and high, matching the 0 to 23 range
			// stated for DALDARA; BBN defaults to 60 within 10 to 100.
			AddParam( "BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Default );
			AddParam( "P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Default );
			AddParam( "P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Default );
			AddParam( "TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Default );
			AddParam( "KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Default );
			AddParam( "Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Default );
			// The DALDARA range is 0 to 23. A value of 0 matches no branch of any AA series, so no
			// bars are coloured.
			AddParam( "DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Default );

		}

		/// <summary>
		/// The Run method gets called for each Data Series (each symbol gets a DP (data provider))
		/// DataProvider will give you access to the price data as well as the option to run external formulas.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, so that H, L, C and the functions
			// below read this symbol's data.
			DataProvider = DP;

			// Typical price (H+L+C)/3 is averaged over BBN bars and shifted one bar back, so bar t
			// uses data only up to bar t-1. Base then smooths MID again over a fixed 60 bars.
			FormulaData MID = REF( MA( ( H + L + C ) / 3, BBN ), 1 );
			MID.Name = "MID";
			MID.SetAttrs( "Width3,ColorBlue" );
			FormulaData Base = MA( MID, 60 );
			Base.Name = "Base";
			// A is a 10-bar ATR, and TR averages it over 60 bars, so the band width reacts slowly
			// to volatility changes.
			FormulaData A = 1 * ATR( 10 );
			A.Name = "A";
			FormulaData TR = MA( A, 60 );
			TR.Name = "TR";

			// Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 is
			// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7; LB1 to LB4 mirror these below at
			// 96.764, 94.764, 91.5 and 86.3.
			FormulaData UB4 = Base + ( 6.85 * TR );
			UB4.Name = "UB4";
			UB4.SetAttrs( "width2,colorGray" );
			SETTEXTVISIBLE( UB4, false );
			FormulaData UB3 = Base + ( 4.25 * TR );
			UB3.Name = "UB3";
			UB3.SetAttrs( "width2,ColorOrange" );
			SETTEXTVISIBLE( UB3, false );
			FormulaData UB2 = Base + ( 2.618 * TR );
			UB2.Name = "UB2";
			UB2.SetAttrs( "width2,ColorGray" );
			SETTEXTVISIBLE( UB2, false );
			FormulaData UB1 = Base + ( 1.618 * TR );
			UB1.Name = "UB1";
			UB1.SetAttrs( "width2,ColorOrange" );
			SETTEXTVISIBLE( UB1, false );
			// Cen is a separate copy of Base, so naming and styling it as Cen does not change
			// Base's own settings.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs( "Width3,ColorBlue" );
			SETTEXTVISIBLE( Cen, false );
			FormulaData LB1 = Base - ( 1.618 * TR );
			LB1.Name = "LB1";
			LB1.SetAttrs( "width2,ColorOrange" );
			SETTEXTVISIBLE( LB1, false );
			FormulaData LB2 = Base - ( 2.618 * TR );
			LB2.Name = "LB2";
			LB2.SetAttrs( "width2,ColorGray" );
			SETTEXTVISIBLE( LB2, false );
			FormulaData LB3 = Base - ( 4.25 * TR );
			LB3.Name = "LB3";
			LB3.SetAttrs( "width2,ColorOrange" );
			SETTEXTVISIBLE( LB3, false );
			FormulaData LB4 = Base - ( 6.85 * TR );
			LB4.Name = "LB4";
			LB4.SetAttrs( "width2,ColorGray" );
			SETTEXTVISIBLE( LB4, false );

			// Tenkan and Kijun are the midpoints of the highest high and lowest low over their
			// windows. For example, if the highest high over 9 bars is 110 and the lowest low is
			// 100, Tenkan is 105.
			FormulaData Tenkan = ( HHV( H, TENKANPERIOD ) + LLV( L, TENKANPERIOD ) ) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs( "ColorCyan" );
			FormulaData Kijun = ( HHV( H, KIJUNPERIOD ) + LLV( L, KIJUNPERIOD ) ) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs( "ColorMagenta" );
			// A negative REF offset reads the close KIJUNPERIOD bars later, so each close is drawn
			// KIJUNPERIOD bars earlier than its own bar. The bars nearest the end have no later
			// close to show.
			FormulaData Chikou = IF( CHIKOU_PLT == 0, double.NaN, REF( C, -KIJUNPERIOD ) );
			Chikou.Name = "Chikou";
			Chikou.SetAttrs( "ColorBlack" );
			// Senkou A averages Tenkan and Kijun and then takes the value from KIJUNPERIOD bars
			// ago, so the cloud on the current bar reflects older data.
			FormulaData Senkou_A = REF( ( Tenkan + Kijun ) / 2, KIJUNPERIOD );
			Senkou_A.Name = "SenkouA";
			Senkou_A.SetAttrs( "colorBlue" );
			// Senkou B is the midpoint of a 2×KIJUNPERIOD high-low window, delayed by KIJUNPERIOD
			// bars like Senkou A.
			FormulaData Senkou_B = REF( ( HHV( H, ( 2 * KIJUNPERIOD ) ) + LLV( L, ( 2 * KIJUNPERIOD ) ) ) / 2, KIJUNPERIOD );
			Senkou_B.Name = "SenkouB";
			Senkou_B.SetAttrs( "Colorred" );
			// MnTK and MxTK bound the Tenkan/Kijun pair. The green and pink fills use them, and so
			// does mode 23 of the bar colouring.
			FormulaData MnTK = MIN( Tenkan, Kijun );
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX( Tenkan, Kijun );
			MxTK.Name = "MxTK";
			FormulaData BLTK = ( Tenkan >= Kijun );
			BLTK.Name = "BLTK";
			FormulaData BRTK = ( Tenkan < Kijun );
			BRTK.Name = "BRTK";
			// MnSAB and MxSAB are the bottom and top of the cloud whatever order the two Senkou
			// lines are in.
			FormulaData MnSAB = MIN( Senkou_A, Senkou_B );
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX( Senkou_A, Senkou_B );
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = ( Senkou_A >= Senkou_B );
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = ( Senkou_A < Senkou_B );
			BRSAB.Name = "BRSAB";
			// Green fills only where both Tenkan and Kijun lie above the whole cloud, and pink
			// only where both lie below it. Where the two lines straddle or touch the cloud,
			// neither fill appears.
			FormulaData green = FILLRGN( ( MnTK > MxSAB ), MnTK, MxSAB );
			green.SetAttrs( "Brush#307FFF00" );
			FormulaData pink = FILLRGN( ( MxTK < MnSAB ), MxTK, MnSAB );
			pink.SetAttrs( "Brush#30F4A460" );
			// The two cloud fills use strict comparisons, so bars where Senkou A equals Senkou B
			// get neither colour.
			FormulaData light_blue = FILLRGN( ( Senkou_A > Senkou_B ), Senkou_A, Senkou_B );
			light_blue.SetAttrs( "Brush#300000FF" );
			FormulaData light_pink = FILLRGN( ( Senkou_B > Senkou_A ), Senkou_A, Senkou_B );
			light_pink.SetAttrs( "Brush#30FF0000" );
			// The same strict rule applies here: when Tenkan equals Kijun, neither cyan nor
			// magenta is drawn.
			FormulaData cyan = FILLRGN( ( Tenkan > Kijun ), Tenkan, Kijun );
			cyan.SetAttrs( "Brush#3500FFFF" );
			FormulaData magenta = FILLRGN( ( Kijun > Tenkan ), Tenkan, Kijun );
			magenta.SetAttrs( "Brush#30FF00FF" );
			SETTEXTVISIBLE( Tenkan, false );
			SETTEXTVISIBLE( Kijun, false );
			SETTEXTVISIBLE( Chikou, false );
			SETTEXTVISIBLE( Senkou_A, false );
			SETTEXTVISIBLE( Senkou_B, false );

			// DD is a 3-bar typical-price average lagged one bar, and DD1 is the same average
			// lagged two bars. Typical prices of 99, 100, 101 then 102 give DD1 = 100 and DD =
			// 101.
			FormulaData DD = REF( MA( ( H + L + C ) / 3, 3 ), 1 );
			DD.Name = "DD";
			DD.SetAttrs( "Width2,ColorDarkGreen" );
			FormulaData DD1 = REF( DD, 1 );
			DD1.Name = "DD1";
			DD1.SetAttrs( "Width2,ColorDarkGreen" );
			// WD is a 15-bar typical-price average lagged one bar. It is only drawn and takes no
			// part in any condition.
			FormulaData WD = REF( MA( ( H + L + C ) / 3, 15 ), 1 );
			WD.Name = "WD";
			WD.SetAttrs( "Width3,ColorRed" );
			// PLmx and PLmn form the DD/DD1 band that mode 22 tests the close against; when DD
			// equals DD1 the band has zero width.
			FormulaData PLmx = MAX( DD, DD1 );
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN( DD, DD1 );
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE( DD, false );
			SETTEXTVISIBLE( DD1, false );
			SETTEXTVISIBLE( WD, false );
			// PLGreen marks a rising DD and PLRed a falling one; equal values get no fill.
			FormulaData PLGreen = FILLRGN( ( DD > DD1 ), DD, DD1 );
			PLGreen.SetAttrs( "Brush#5000FF00" );
			FormulaData PLRed = FILLRGN( ( DD < DD1 ), DD, DD1 );
			PLRed.SetAttrs( "Brush#80008000" );


			// Each B compares the close with the high-low midpoint of an n-bar window that ended n
			// bars ago, with n from 5 to 100 in steps of 5. Because LOG of a ratio is zero at 1, B
			// is at least 50 exactly when the close is at or above that midpoint. A close of 102
			// against a midpoint of 100 gives a positive LOG, so B is above 50.
			FormulaData B1 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 5 ) + LLV( L, 5 ) ) / 2 ), 5 ) ) ) + 1 );
			B1.Name = "B1";
			FormulaData B2 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 10 ) + LLV( L, 10 ) ) / 2 ), 10 ) ) ) + 1 );
			B2.Name = "B2";
			FormulaData B3 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 15 ) + LLV( L, 15 ) ) / 2 ), 15 ) ) ) + 1 );
			B3.Name = "B3";
			FormulaData B4 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 20 ) + LLV( L, 20 ) ) / 2 ), 20 ) ) ) + 1 );
			B4.Name = "B4";
			FormulaData B5 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 25 ) + LLV( L, 25 ) ) / 2 ), 25 ) ) ) + 1 );
			B5.Name = "B5";
			FormulaData B6 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 30 ) + LLV( L, 30 ) ) / 2 ), 30 ) ) ) + 1 );
			B6.Name = "B6";
			FormulaData B7 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 35 ) + LLV( L, 35 ) ) / 2 ), 35 ) ) ) + 1 );
			B7.Name = "B7";
			FormulaData B8 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 40 ) + LLV( L, 40 ) ) / 2 ), 40 ) ) ) + 1 );
			B8.Name = "B8";
			FormulaData B9 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 45 ) + LLV( L, 45 ) ) / 2 ), 45 ) ) ) + 1 );
			B9.Name = "B9";
			FormulaData B10 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 50 ) + LLV( L, 50 ) ) / 2 ), 50 ) ) ) + 1 );
			B10.Name = "B10";
			FormulaData B11 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 55 ) + LLV( L, 55 ) ) / 2 ), 55 ) ) ) + 1 );
			B11.Name = "B11";
			FormulaData B12 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 60 ) + LLV( L, 60 ) ) / 2 ), 60 ) ) ) + 1 );
			B12.Name = "B12";
			FormulaData B13 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 65 ) + LLV( L, 65 ) ) / 2 ), 65 ) ) ) + 1 );
			B13.Name = "B13";
			FormulaData B14 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 70 ) + LLV( L, 70 ) ) / 2 ), 70 ) ) ) + 1 );
			B14.Name = "B14";
			FormulaData B15 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 75 ) + LLV( L, 75 ) ) / 2 ), 75 ) ) ) + 1 );
			B15.Name = "B15";
			FormulaData B16 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 80 ) + LLV( L, 80 ) ) / 2 ), 80 ) ) ) + 1 );
			B16.Name = "B16";
			FormulaData B17 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 85 ) + LLV( L, 85 ) ) / 2 ), 85 ) ) ) + 1 );
			B17.Name = "B17";
			FormulaData B18 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 90 ) + LLV( L, 90 ) ) / 2 ), 90 ) ) ) + 1 );
			B18.Name = "B18";
			FormulaData B19 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 95 ) + LLV( L, 95 ) ) / 2 ), 95 ) ) ) + 1 );
			B19.Name = "B19";
			FormulaData B20 = 50 * ( LOG( C / ( REF( ( ( HHV( H, 100 ) + LLV( L, 100 ) ) / 2 ), 100 ) ) ) + 1 );
			B20.Name = "B20";
			// Each A reduces its B to a flag: 1 when the close is at or above its reference
			// midpoint, otherwise 0. A1 belongs to the 5-bar lookback and A20 to the 100-bar one.
			FormulaData A1 = IF( ( B1 >= 50 ), 1, 0 );
			A1.Name = "A1";
			FormulaData A2 = IF( ( B2 >= 50 ), 1, 0 );
			A2.Name = "A2";
			FormulaData A3 = IF( ( B3 >= 50 ), 1, 0 );
			A3.Name = "A3";
			FormulaData A4 = IF( ( B4 >= 50 ), 1, 0 );
			A4.Name = "A4";
			FormulaData A5 = IF( ( B5 >= 50 ), 1, 0 );
			A5.Name = "A5";
			FormulaData A6 = IF( ( B6 >= 50 ), 1, 0 );
			A6.Name = "A6";
			FormulaData A7 = IF( ( B7 >= 50 ), 1, 0 );
			A7.Name = "A7";
			FormulaData A8 = IF( ( B8 >= 50 ), 1, 0 );
			A8.Name = "A8";
			FormulaData A9 = IF( ( B9 >= 50 ), 1, 0 );
			A9.Name = "A9";
			FormulaData A10 = IF( ( B10 >= 50 ), 1, 0 );
			A10.Name = "A10";
			FormulaData A11 = IF( ( B11 >= 50 ), 1, 0 );
			A11.Name = "A11";
			FormulaData A12 = IF( ( B12 >= 50 ), 1, 0 );
			A12.Name = "A12";
			FormulaData A13 = IF( ( B13 >= 50 ), 1, 0 );
			A13.Name = "A13";
			FormulaData A14 = IF( ( B14 >= 50 ), 1, 0 );
			A14.Name = "A14";
			FormulaData A15 = IF( ( B15 >= 50 ), 1, 0 );
			A15.Name = "A15";
			FormulaData A16 = IF( ( B16 >= 50 ), 1, 0 );
			A16.Name = "A16";
			FormulaData A17 = IF( ( B17 >= 50 ), 1, 0 );
			A17.Name = "A17";
			FormulaData A18 = IF( ( B18 >= 50 ), 1, 0 );
			A18.Name = "A18";
			FormulaData A19 = IF( ( B19 >= 50 ), 1, 0 );
			A19.Name = "A19";
			FormulaData A20 = IF( ( B20 >= 50 ), 1, 0 );
			A20.Name = "A20";
			// Total counts the lookbacks that are at or above their midpoints, so it ranges from 0
			// to 20. If only A1 to A9 are 1, Total is 9; mode 1 then compares it with the previous
			// bar's Total.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs( "Width3,ColorBlack" );
			// A close equal to the previous close counts as up, so Closeup and CloseDn never both
			// hold on the same bar.
			FormulaData Closeup = ( CLOSE >= REF( CLOSE, 1 ) );
			Closeup.Name = "Closeup";
			FormulaData CloseDn = ( CLOSE < REF( CLOSE, 1 ) );
			CloseDn.Name = "CloseDn";
			// DALDARA picks one colouring mode. Mode 1 compares Total with its previous bar. Modes 2
			// to 21 use A(DALDARA-1), so DALDARA 2 uses the 5-bar index and DALDARA 21 the 100-bar index. DALDARA
			// holds a single value, so at most one branch of the nested IF can match; every other
			// bar gets NaN and is left unpainted by this series. AA1 to AA4 split each mode by
			// index state and by up or down close.
			FormulaData AA1 = IF( ( DALDARA == 1 ) & ( ( Total < ( REF( Total, 1 ) ) ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 2 ) & ( ( A1 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 3 ) & ( ( A2 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 4 ) & ( ( A3 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 5 ) & ( ( A4 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 6 ) & ( ( A5 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 7 ) & ( ( A6 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 8 ) & ( ( A7 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 9 ) & ( ( A8 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 10 ) & ( ( A9 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 11 ) & ( ( A10 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 12 ) & ( ( A11 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 13 ) & ( ( A12 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 14 ) & ( ( A13 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 15 ) & ( ( A14 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 16 ) & ( ( A15 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 17 ) & ( ( A16 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 18 ) & ( ( A17 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 19 ) & ( ( A18 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 20 ) & ( ( A19 == 0 ) & ( Closeup ) ), STOCK, IF( ( DALDARA == 21 ) & ( ( A20 == 0 ) & ( Closeup ) ), STOCK, double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
			AA1.Name = "AA1";
			// In modes 1 to 21, up-close bars are drawn with a white body and down-close bars with
			// a filled body. Dark red marks an index flag of 0 or a falling Total, and blue marks
			// a flag of 1 or a Total that held or rose.
			AA1.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORDarkRed" );
			FormulaData AA2 = IF( ( ( DALDARA == 1 ) & ( ( Total < ( REF( Total, 1 ) ) ) ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 2 ) & ( A1 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 3 ) & ( A2 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 4 ) & ( A3 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 5 ) & ( A4 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 6 ) & ( A5 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 7 ) & ( A6 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 8 ) & ( A7 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 9 ) & ( A8 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 10 ) & ( A9 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 11 ) & ( A10 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 12 ) & ( A11 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 13 ) & ( A12 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 14 ) & ( A13 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 15 ) & ( A14 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 16 ) & ( A15 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 17 ) & ( A16 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 18 ) & ( A17 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 19 ) & ( A18 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 20 ) & ( A19 == 0 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 21 ) & ( A20 == 0 ) ) & ( CloseDn ), STOCK, double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
			AA2.Name = "AA2";
			AA2.SetAttrs( "width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed" );
			FormulaData AA3 = IF( ( ( DALDARA == 1 ) & ( Total >= ( REF( Total, 1 ) ) ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 2 ) & ( A1 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 3 ) & ( A2 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 4 ) & ( A3 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 5 ) & ( A4 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 6 ) & ( A5 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 7 ) & ( A6 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 8 ) & ( A7 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 9 ) & ( A8 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 10 ) & ( A9 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 11 ) & ( A10 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 12 ) & ( A11 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 13 ) & ( A12 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 14 ) & ( A13 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 15 ) & ( A14 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 16 ) & ( A15 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 17 ) & ( A16 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 18 ) & ( A17 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 19 ) & ( A18 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 20 ) & ( A19 == 1 ) ) & ( Closeup ), STOCK, IF( ( ( DALDARA == 21 ) & ( A20 == 1 ) ) & ( Closeup ), STOCK, double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
			AA3.Name = "AA3";
			AA3.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
			FormulaData AA4 = IF( ( ( DALDARA == 1 ) & ( Total >= ( REF( Total, 1 ) ) ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 2 ) & ( A1 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 3 ) & ( A2 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 4 ) & ( A3 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 5 ) & ( A4 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 6 ) & ( A5 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 7 ) & ( A6 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 8 ) & ( A7 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 9 ) & ( A8 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 10 ) & ( A9 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 11 ) & ( A10 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 12 ) & ( A11 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 13 ) & ( A12 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 14 ) & ( A13 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 15 ) & ( A14 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 16 ) & ( A15 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 17 ) & ( A16 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 18 ) & ( A17 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 19 ) & ( A18 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 20 ) & ( A19 == 1 ) ) & ( CloseDn ), STOCK, IF( ( ( DALDARA == 21 ) & ( A20 == 1 ) ) & ( CloseDn ), STOCK, double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
			AA4.Name = "AA4";
			AA4.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
			// Mode 22 colours bars by where the close sits against the DD/DD1 band: below PLmn is
			// red, at or above PLmx is blue, and between (or on PLmn) is gold.
			FormulaData AA5 = IF( ( DALDARA == 22 ) & ( ( CLOSE < PLmn ) & ( Closeup ) ), STOCK, double.NaN );
			AA5.Name = "AA5";
			AA5.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORRed" );
			FormulaData AA6 = IF( ( DALDARA == 22 ) & ( ( CLOSE < PLmn ) & ( CloseDn ) ), STOCK, double.NaN );
			AA6.Name = "AA6";
			AA6.SetAttrs( "width2,MONOSTOCK,BRUSHRed,COLORRed" );
			FormulaData AA7 = IF( ( DALDARA == 22 ) & ( ( CLOSE >= PLmx ) & ( Closeup ) ), STOCK, double.NaN );
			AA7.Name = "AA7";
			AA7.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
			FormulaData AA8 = IF( ( DALDARA == 22 ) & ( ( CLOSE >= PLmx ) & ( CloseDn ) ), STOCK, double.NaN );
			AA8.Name = "AA8";
			AA8.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
			// A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA9 = IF( ( DALDARA == 22 ) & ( ( CLOSE >= PLmn ) & ( ( CLOSE < PLmx ) & ( Closeup ) ) ), STOCK, double.NaN );
			AA9.Name = "AA9";
			AA9.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORGold" );
			FormulaData AA10 = IF( ( DALDARA == 22 ) & ( ( CLOSE >= PLmn ) & ( ( CLOSE < PLmx ) & ( CloseDn ) ) ), STOCK, double.NaN );
			AA10.Name = "AA10";
			AA10.SetAttrs( "width2,MONOSTOCK,BRUSHGold,COLORGold" );
			// Mode 23 repeats the mode 22 scheme against the Tenkan/Kijun pair. With Tenkan 101
			// and Kijun 99, a close of 98 is red, 100 is gold and 101 is blue, because reaching
			// MxTK already counts as blue.
			FormulaData AA11 = IF( ( DALDARA == 23 ) & ( ( CLOSE < MnTK ) & ( Closeup ) ), STOCK, double.NaN );
			AA11.Name = "AA11";
			AA11.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORRed" );
			FormulaData AA12 = IF( ( DALDARA == 23 ) & ( ( CLOSE < MnTK ) & ( CloseDn ) ), STOCK, double.NaN );
			AA12.Name = "AA12";
			AA12.SetAttrs( "width2,MONOSTOCK,BRUSHRed,COLORRed" );
			FormulaData AA13 = IF( ( DALDARA == 23 ) & ( ( CLOSE >= MxTK ) & ( Closeup ) ), STOCK, double.NaN );
			AA13.Name = "AA13";
			AA13.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
			FormulaData AA14 = IF( ( DALDARA == 23 ) & ( ( CLOSE >= MxTK ) & ( CloseDn ) ), STOCK, double.NaN );
			AA14.Name = "AA14";
			AA14.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
			// A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA15 = IF( ( DALDARA == 23 ) & ( ( CLOSE >= MnTK ) & ( ( CLOSE < MxTK ) & ( Closeup ) ) ), STOCK, double.NaN );
			AA15.Name = "AA15";
			AA15.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORGold" );
			FormulaData AA16 = IF( ( DALDARA == 23 ) & ( ( CLOSE >= MnTK ) & ( ( CLOSE < MxTK ) & ( CloseDn ) ) ), STOCK, double.NaN );
			AA16.Name = "AA16";
			AA16.SetAttrs( "width2,MONOSTOCK,BRUSHGold,COLORGold" );
			SETTEXTVISIBLE( AA1, false );
			SETTEXTVISIBLE( AA2, false );
			SETTEXTVISIBLE( AA3, false );
			SETTEXTVISIBLE( AA4, false );
			SETTEXTVISIBLE( AA5, false );
			SETTEXTVISIBLE( AA6, false );
			SETTEXTVISIBLE( AA7, false );
			SETTEXTVISIBLE( AA8, false );
			SETTEXTVISIBLE( AA9, false );
			SETTEXTVISIBLE( AA10, false );
			SETTEXTVISIBLE( AA11, false );
			SETTEXTVISIBLE( AA12, false );
			SETTEXTVISIBLE( AA13, false );
			SETTEXTVISIBLE( AA14, false );
			SETTEXTVISIBLE( AA15, false );
			SETTEXTVISIBLE( AA16, false );

			// The package holds the bands, the Ichimoku lines and fills, the DD/WD lines and
			// fills, and the AA colouring series. MID, Base, TR, Total and the A and B index
			// series serve only as inputs to these.
			return new FormulaPackage( new FormulaData[] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, Senkou_A, Senkou_B, green, pink, light_blue, light_pink, cyan, magenta, DD, DD1, WD, PLGreen, PLRed, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "" );

		}

		/// <summary>
		/// LongName and Description are read-only overrides of FormulaBase that return fixed text.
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
