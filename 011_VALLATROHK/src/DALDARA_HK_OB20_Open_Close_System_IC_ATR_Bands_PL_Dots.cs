/*
 * Builds a chart overlay from bar prices. It draws four pairs of bands around a slow average of
 * typical price, spaced by multiples of an averaged ATR. It adds Ichimoku-style Tenkan, Kijun,
 * Chikou and Senkou lines with shaded regions between them, short pivot averages with fills, and
 * eighteen candle series that recolour each bar. The constructor registers the tunable parameters,
 * and Run derives every series from the data provider with whole-series expressions and returns 43
 * of them in one package. DALDARA gates the candle series, so for one setting only the matching
 * group has values and the others are NaN on every bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Open_Close_System_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Averaging length of the typical price behind MID and so behind every band line; the
		/// constructor allows 10 to 100, default 60.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Bar offset applied to every filtered open and close series: each BO and BC value is read
		/// LB bars back, so with LB 0 the close is compared with filters of the same bar and with
		/// the default 3 with filters from three bars earlier.
		/// </summary>
		public double LB;
		/// <summary>
		/// Lookback of the Tenkan high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback of the Kijun midpoint; it also sets the shift of both Senkou lines and of
		/// Chikou, and twice its value is the SenkouB window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou switch: Run tests only for equality with 0, so 0 hides the line and any other
		/// value shows it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colouring mode read by all AA series; the constructor's comment gives the ranges.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Each AddParam call gives the name, the default, the lower limit and the upper limit, all
		/// as strings, followed by the value type.
		/// </summary>
		public DALDARA_HK_OB20_Open_Close_System_IC_ATR_Bands_PL_Dots()
		{
			base.AddParam( "BBN", "60", "10", "100", "", FormulaParamType.Value );
			base.AddParam( "P1", "1", ".8", "3", "", FormulaParamType.Value );
			base.AddParam( "P2", "2", "1.8", "4", "", FormulaParamType.Value );
			base.AddParam( "LB", "3", "0", "100", "", FormulaParamType.Value );
			base.AddParam( "TenkanPeriod", "9", "0", "100", "", FormulaParamType.Value );
			base.AddParam( "KijunPeriod", "26", "0", "100", "", FormulaParamType.Value );
			base.AddParam( "Chikou_Plt", "0", "0", "1", "", FormulaParamType.Value );
			// DALDARA chooses the colouring mode. Values 1 to 20 select a filtered open/close pair, 21
			// uses the pivot lines, and 22 uses Tenkan and Kijun. At the lower limit of 0, no
			// candle series is drawn.
			base.AddParam( "DALDARA", "1", "0", "22", "", FormulaParamType.Value );
		}
		/// <summary>
		/// Builds the whole overlay from DP. Series are built in dependency order: bands first,
		/// then Ichimoku lines and fills, then pivot averages, then the filtered pairs, zone codes
		/// and candle series that depend on them.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP )
		{
			// Set before any series is built, since the price series used below come from the
			// formula's data provider.
			base.DataProvider = DP;
			// Typical price, for example H 12, L 8, C 10 gives 10, is averaged over BBN bars. REF
			// by 1 shows the previous bar's average on each bar, so the current bar's prices do
			// not move MID.
			var MID = REF( MA( (H + L + C) / 3, BBN ), 1 );
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Base smooths MID again over a fixed 60 bars and is the centre of all eight bands.
			var Base = MA( MID, 60 );
			Base.Name = "Base";
			// The factor 1 leaves A equal to the 10-bar ATR; TR then averages it over 60 bars, so
			// the band width changes slowly.
			var A = ((FormulaData) 1) * ATR( 10 );
			A.Name = "A";
			var TR = MA( A, 60 );
			TR.Name = "TR";
			


		#region TREND LINE SYSTEM
		// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. For Base 100 and
		// TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these
		// at 96.764, 94.764, 91.5 and 86.3.
		var UB4 = Base + ((FormulaData) 6.85) * TR;
		UB4.Name = "UB4";
		UB4.SetAttrs( "width2,colorGray");
		var UB3 = Base + ((FormulaData) 4.25) * TR;
		UB3.Name = "UB3";
		UB3.SetAttrs( "width2,ColorOrange");
		var UB2 = Base + ((FormulaData) 2.618) * TR;
		UB2.Name = "UB2";
		UB2.SetAttrs( "width2,ColorGray");
		var UB1 = Base + ((FormulaData) 1.618) * TR;
		UB1.Name = "UB1";
		UB1.SetAttrs( "width2,ColorOrange");
		// Cen carries the same values as Base, so the returned centre line matches the one the
		// bands are built around.
		var Cen = Base.Clone();
		Cen.Name = "Cen";
		Cen.SetAttrs( "Width3,ColorBlue");
		var LB1 = Base - ((FormulaData) 1.618) * TR;
		LB1.Name = "LB1";
		LB1.SetAttrs( "width2,ColorOrange");
		var LB2 = Base - ((FormulaData) 2.618) * TR;
		LB2.Name = "LB2";
		LB2.SetAttrs( "width2,ColorGray");
		var LB3 = Base - ((FormulaData) 4.25) * TR;
		LB3.Name = "LB3";
		LB3.SetAttrs( "width2,ColorOrange");
		var LB4 = Base - ((FormulaData) 6.85) * TR;
		LB4.Name = "LB4";
		LB4.SetAttrs( "width2,ColorGray");


		SETTEXTVISIBLE( UB4, false );
		SETTEXTVISIBLE( UB3, false );
		SETTEXTVISIBLE( UB2, false );
		SETTEXTVISIBLE( UB1, false );
		SETTEXTVISIBLE( Cen, false );
		SETTEXTVISIBLE( LB1, false );
		SETTEXTVISIBLE( LB2, false );
		SETTEXTVISIBLE( LB3, false );
		SETTEXTVISIBLE( LB4, false );


		// Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar high of 110
		// and low of 100 gives 105.
		var Tenkan = (HHV( H, TENKANPERIOD ) + LLV( L, TENKANPERIOD )) / 2;
		Tenkan.Name = "Tenkan";
		Tenkan.SetAttrs( "ColorCyan");
		// Same midpoint over KIJUNPERIOD bars, 26 by default, so Kijun reacts more slowly than
		// Tenkan.
		var Kijun = (HHV( H, KIJUNPERIOD ) + LLV( L, KIJUNPERIOD )) / 2;
		Kijun.Name = "Kijun";
		Kijun.SetAttrs( "ColorMagenta");
		// The negative REF offset plots on each bar the close from KIJUNPERIOD bars later; with
		// CHIKOU_PLT 0 every value is NaN and nothing is drawn.
		var Chikou = IF( CHIKOU_PLT == 0, double.NaN, REF( C, -KIJUNPERIOD ) );
		Chikou.Name = "Chikou";
		Chikou.SetAttrs( "ColorBlack");

		// The lower and upper of Tenkan and Kijun, used by the TK cloud fills and by the DALDARA
		// 22 zones.
		var MnTK = MIN(Tenkan, Kijun);
		MnTK.Name = "MnTK";
		var MxTK = MAX(Tenkan, Kijun);
		MxTK.Name = "MxTK";
		var BLTK = Tenkan >= Kijun;
		BLTK.Name = "BLTK";
		var BRTK = Tenkan < Kijun;
		BRTK.Name = "BRTK";

		// Average of Tenkan and Kijun taken from KIJUNPERIOD bars back, so the current bar shows
		// the value computed 26 bars earlier by default.
		var SenkouA = REF( (Tenkan + Kijun) / 2, KIJUNPERIOD );
		SenkouA.Name = "SenkouA";
		SenkouA.SetAttrs( "colorBlue");
		// High/low midpoint over 2 * KIJUNPERIOD bars, 52 by default, read KIJUNPERIOD bars back
		// like SenkouA.
		var SenkouB = REF( (HHV( H, 2 * KIJUNPERIOD ) + LLV( L, 2 * KIJUNPERIOD )) / 2, KIJUNPERIOD );
		SenkouB.Name = "SenkouB";
		SenkouB.SetAttrs( "Colorred" );

		// The lower and upper Senkou line; the TK fills compare against these so that a fill needs
		// both Tenkan and Kijun clear of the whole cloud.
		var MnSAB = MIN(SenkouA, SenkouB);
		MnSAB.Name = "MnSAB";
		var MxSAB = MAX(SenkouA, SenkouB);
		MxSAB.Name = "MxSAB";
		var BLSAB = SenkouA >= SenkouB;
		BLSAB.Name = "BLSAB";
		var BRSAB = SenkouA < SenkouB;
		BRSAB.Name = "BRSAB";

		// Fills from MxSAB up to MnTK only when both Tenkan and Kijun are above both Senkou lines.
		// With Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98, MnTK 103 exceeds MxSAB 100 and
		// the band from 100 to 103 is shaded.
		var CloudTK1 = FILLRGN( MnTK > MxSAB, MnTK, MxSAB );
		CloudTK1.SetAttrs( "Brush#307FFF00" );
		// Mirror case: shades from MxTK down to MnSAB only when both Tenkan and Kijun are below
		// both Senkou lines; on bars between these two cases neither TK fill appears.
		var CloudTK2 = FILLRGN( MxTK < MnSAB, MxTK, MnSAB );
		CloudTK2.SetAttrs( "Brush#30F4A460" );
		// The two Senkou fills use strict comparisons, so on a bar where SenkouA equals SenkouB
		// neither is shaded; the same holds for the Tenkan/Kijun pair below.
		var CloudSA1 = FILLRGN( SenkouA > SenkouB, SenkouA, SenkouB );
		CloudSA1.SetAttrs( "Brush#300000FF");
		var CloudSA2 = FILLRGN( SenkouB > SenkouA, SenkouA, SenkouB );
		CloudSA2.SetAttrs( "Brush#30FF0000");
		var CloudTKr1 = FILLRGN( Tenkan > Kijun, Tenkan, Kijun );
		CloudTKr1.SetAttrs( "Brush#3500FFFF");
		var CloudTKr2 = FILLRGN( Kijun > Tenkan, Tenkan, Kijun );
		CloudTKr2.SetAttrs( "Brush#30FF00FF");

		SETTEXTVISIBLE( Tenkan, false );
		SETTEXTVISIBLE( Kijun, false );
		SETTEXTVISIBLE( Chikou, false );
		SETTEXTVISIBLE( SenkouA, false );
		SETTEXTVISIBLE( SenkouB, false );

		// Previous bar's 3-bar average of typical price; DD1 below is the same value one bar
		// further back, so the two together give the pivot pair.
		var DD = REF( MA( (H + L + C) / 3, 3 ), 1 );
		DD.Name = "DD";
		DD.SetAttrs( "Width2,ColorDarkGreen");
		var DD1 = REF( DD, 1 );
		DD1.Name = "DD1";
		DD1.SetAttrs( "Width2,ColorDarkGreen");
		// Slower 15-bar version of the same previous-bar typical-price average.
		var WD = REF( MA( (H + L + C) / 3, 15 ), 1 );
		WD.Name = "WD";
		WD.SetAttrs( "Width3,ColorRed");
		// Upper and lower of DD and DD1, used as the zone limits for DALDARA 21.
		var PLmx = MAX(DD, DD1);
		PLmx.Name = "PLmx";
		var PLmn = MIN(DD, DD1);
		PLmn.Name = "PLmn";

		SETTEXTVISIBLE( DD, false );
		SETTEXTVISIBLE( DD1, false );
		SETTEXTVISIBLE( WD, false );

		// Shades between DD and DD1 with one brush while DD is above DD1 and another while it is
		// below; equal bars get no fill.
		var DDc = FILLRGN( DD > DD1, DD, DD1 );
		DDc.SetAttrs( "Brush#5000FF00");
		var DDv = FILLRGN( DD < DD1, DD, DD1 );
		DDv.SetAttrs( "Brush#80008000");
#endregion
#region COVER UP CURRENT CANDLE
// Twenty 2-pole Butterworth filters of the open; pair k uses period 3k, from 3 to 60. Each is read
// LB bars back.
var BO1 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 3 ), LB );
BO1.Name = "BO1";
var BO2 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 6 ), LB );
BO2.Name = "BO2";
var BO3 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 9 ), LB );
BO3.Name = "BO3";
var BO4 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 12 ), LB );
BO4.Name = "BO4";
var BO5 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 15 ), LB );
BO5.Name = "BO5";
var BO6 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 18 ), LB );
BO6.Name = "BO6";
var BO7 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 21 ), LB );
BO7.Name = "BO7";
var BO8 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 24 ), LB );
BO8.Name = "BO8";
var BO9 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 27 ), LB );
BO9.Name = "BO9";
var BO10 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 30 ), LB );
BO10.Name = "BO10";
var BO11 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 33 ), LB );
BO11.Name = "BO11";
var BO12 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 36 ), LB );
BO12.Name = "BO12";
var BO13 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 39 ), LB );
BO13.Name = "BO13";
var BO14 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 42 ), LB );
BO14.Name = "BO14";
var BO15 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 45 ), LB );
BO15.Name = "BO15";
var BO16 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 48 ), LB );
BO16.Name = "BO16";
var BO17 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 51 ), LB );
BO17.Name = "BO17";
var BO18 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 54 ), LB );
BO18.Name = "BO18";
var BO19 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 57 ), LB );
BO19.Name = "BO19";
var BO20 = REF( BUTTERWORTHFILTER_2POLE( OPEN, 60 ), LB );
BO20.Name = "BO20";
// Matching filters of the close with the same periods and the same LB offset, so BOk and BCk
// always pair by period.
var BC1 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 3 ), LB );
BC1.Name = "BC1";
var BC2 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 6 ), LB );
BC2.Name = "BC2";
var BC3 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 9 ), LB );
BC3.Name = "BC3";
var BC4 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 12 ), LB );
BC4.Name = "BC4";
var BC5 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 15 ), LB );
BC5.Name = "BC5";
var BC6 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 18 ), LB );
BC6.Name = "BC6";
var BC7 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 21 ), LB );
BC7.Name = "BC7";
var BC8 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 24 ), LB );
BC8.Name = "BC8";
var BC9 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 27 ), LB );
BC9.Name = "BC9";
var BC10 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 30 ), LB );
BC10.Name = "BC10";
var BC11 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 33 ), LB );
BC11.Name = "BC11";
var BC12 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 36 ), LB );
BC12.Name = "BC12";
var BC13 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 39 ), LB );
BC13.Name = "BC13";
var BC14 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 42 ), LB );
BC14.Name = "BC14";
var BC15 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 45 ), LB );
BC15.Name = "BC15";
var BC16 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 48 ), LB );
BC16.Name = "BC16";
var BC17 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 51 ), LB );
BC17.Name = "BC17";
var BC18 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 54 ), LB );
BC18.Name = "BC18";
var BC19 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 57 ), LB );
BC19.Name = "BC19";
var BC20 = REF( BUTTERWORTHFILTER_2POLE( CLOSE, 60 ), LB );
BC20.Name = "BC20";
// For each period the lower and upper of the filtered open and close bound the zone that the close
// is tested against.
var Min1 = MIN( BO1 , BC1 );
Min1.Name = "Min1";
var Max1 = MAX( BO1 , BC1 );
Max1.Name = "Max1";
var Min2 = MIN( BO2 , BC2 );
Min2.Name = "Min2";
var Max2 = MAX( BO2 , BC2 );
Max2.Name = "Max2";
var Min3 = MIN( BO3 , BC3 );
Min3.Name = "Min3";
var Max3 = MAX( BO3 , BC3 );
Max3.Name = "Max3";
var Min4 = MIN( BO4 , BC4 );
Min4.Name = "Min4";
var Max4 = MAX( BO4 , BC4 );
Max4.Name = "Max4";
var Min5 = MIN( BO5 , BC5 );
Min5.Name = "Min5";
var Max5 = MAX( BO5 , BC5 );
Max5.Name = "Max5";
var Min6 = MIN( BO6 , BC6 );
Min6.Name = "Min6";
var Max6 = MAX( BO6 , BC6 );
Max6.Name = "Max6";
var Min7 = MIN( BO7 , BC7 );
Min7.Name = "Min7";
var Max7 = MAX( BO7 , BC7 );
Max7.Name = "Max7";
var Min8 = MIN( BO8 , BC8 );
Min8.Name = "Min8";
var Max8 = MAX( BO8 , BC8 );
Max8.Name = "Max8";
var Min9 = MIN( BO9 , BC9 );
Min9.Name = "Min9";
var Max9 = MAX( BO9 , BC9 );
Max9.Name = "Max9";
var Min10 = MIN( BO10 , BC10 );
Min10.Name = "Min10";
var Max10 = MAX( BO10 , BC10 );
Max10.Name = "Max10";
var Min11 = MIN( BO11 , BC11 );
Min11.Name = "Min11";
var Max11 = MAX( BO11 , BC11 );
Max11.Name = "Max11";
var Min12 = MIN( BO12 , BC12 );
Min12.Name = "Min12";
var Max12 = MAX( BO12 , BC12 );
Max12.Name = "Max12";
var Min13 = MIN( BO13 , BC13 );
Min13.Name = "Min13";
var Max13 = MAX( BO13 , BC13 );
Max13.Name = "Max13";
var Min14 = MIN( BO14 , BC14 );
Min14.Name = "Min14";
var Max14 = MAX( BO14 , BC14 );
Max14.Name = "Max14";
var Min15 = MIN( BO15 , BC15 );
Min15.Name = "Min15";
var Max15 = MAX( BO15 , BC15 );
Max15.Name = "Max15";
var Min16 = MIN( BO16 , BC16 );
Min16.Name = "Min16";
var Max16 = MAX( BO16 , BC16 );
Max16.Name = "Max16";
var Min17 = MIN( BO17 , BC17 );
Min17.Name = "Min17";
var Max17 = MAX( BO17 , BC17 );
Max17.Name = "Max17";
var Min18 = MIN( BO18 , BC18 );
Min18.Name = "Min18";
var Max18 = MAX( BO18 , BC18 );
Max18.Name = "Max18";
var Min19 = MIN( BO19 , BC19 );
Min19.Name = "Min19";
var Max19 = MAX( BO19 , BC19 );
Max19.Name = "Max19";
var Min20 = MIN( BO20 , BC20 );
Min20.Name = "Min20";
var Max20 = MAX( BO20 , BC20 );
Max20.Name = "Max20";
// Zone code for each period: 1 when the close is at or above the upper filter, 3 when at or below
// the lower, 2 strictly between. With BO3 101 and BC3 103, a close of 104 gives 1, 102 gives 2 and
// 100 gives 3. If both filters are equal and the close matches them, the first test wins and the
// code is 1.
var CP2a = IF( CLOSE >= Max1 , 1 , IF( CLOSE <= Min1 , 3 , 2 ) );
CP2a.Name = "CP2a";
var CP2b = IF( CLOSE >= Max2 , 1 , IF( CLOSE <= Min2 , 3 , 2 ) );
CP2b.Name = "CP2b";

var CP2c = IF( CLOSE >= Max3 , 1 , IF( CLOSE <= Min3 , 3 , 2 ) );
CP2c.Name = "CP2c";

var CP2d = IF( CLOSE >= Max4 , 1 , IF( CLOSE <= Min4 , 3 , 2 ) );
CP2d.Name = "CP2d";

var CP2e = IF( CLOSE >= Max5 , 1 , IF( CLOSE <= Min5 , 3 , 2 ) );
CP2e.Name = "CP2e";
var CP2f = IF( CLOSE >= Max6 , 1 , IF( CLOSE <= Min6 , 3 , 2 ) );
CP2f.Name = "CP2f";

var CP2g = IF( CLOSE >= Max7 , 1 , IF( CLOSE <= Min7 , 3 , 2 ) );
CP2g.Name = "CP2g";

var CP2h = IF( CLOSE >= Max8 , 1 , IF( CLOSE <= Min8 , 3 , 2 ) );
CP2h.Name = "CP2h";

var CP2i = IF( CLOSE >= Max9 , 1 , IF( CLOSE <= Min9 , 3 , 2 ) );
CP2i.Name = "CP2i";
var CP2j = IF( CLOSE >= Max10 , 1 , IF( CLOSE <= Min10 , 3 , 2 ) );
CP2j.Name = "CP2j";

var CP2k = IF( CLOSE >= Max11 , 1 , IF( CLOSE <= Min11 , 3 , 2 ) );
CP2k.Name = "CP2k";

var CP2l = IF( CLOSE >= Max12 , 1 , IF( CLOSE <= Min12 , 3 , 2 ) );
CP2l.Name = "CP2l";

var CP2m = IF( CLOSE >= Max13 , 1 , IF( CLOSE <= Min13 , 3 , 2 ) );
CP2m.Name = "CP2m";
var CP2n = IF( CLOSE >= Max14 , 1 , IF( CLOSE <= Min14 , 3 , 2 ) );
CP2n.Name = "CP2n";

var CP2o = IF( CLOSE >= Max15 , 1 , IF( CLOSE <= Min15 , 3 , 2 ) );
CP2o.Name = "CP2o";

var CP2p = IF( CLOSE >= Max16 , 1 , IF( CLOSE <= Min16 , 3 , 2 ) );
CP2p.Name = "CP2p";

var CP2q = IF( CLOSE >= Max17 , 1 , IF( CLOSE <= Min17 , 3 , 2 ) );
CP2q.Name = "CP2q";
var CP2r = IF( CLOSE >= Max18 , 1 , IF( CLOSE <= Min18 , 3 , 2 ) );
CP2r.Name = "CP2r";

var CP2s = IF( CLOSE >= Max19 , 1 , IF( CLOSE <= Min19 , 3 , 2 ) );
CP2s.Name = "CP2s";

var CP2t = IF( CLOSE >= Max20 , 1 , IF( CLOSE <= Min20 , 3 , 2 ) );
CP2t.Name = "CP2t";

// An unchanged close counts as up, and CloseDn is its strict complement, so any bar whose two
// closes compare falls into exactly one direction.
var Closeup = CLOSE >= REF(CLOSE,1) ;
Closeup.Name = "Closeup";
var CloseDn = CLOSE < REF(CLOSE,1) ;
CloseDn.Name = "CloseDn";

// AA1 to AA6 pick one of the twenty smoothed open/close pairs by DALDARA (1 to 20). Each series draws
// the candle only when the close sits in its zone and moved in its direction, and is NaN on every
// other bar. For any bar and any DALDARA, at most one of AA1 to AA6 is non-NaN, because each zone is
// paired with exactly one of Closeup or CloseDn.
var AA1 = IF( DALDARA == 1 & CP2a == 3 & Closeup, STOCK,
          IF( DALDARA == 2 & CP2b == 3 & Closeup, STOCK,
          IF( DALDARA == 3 & CP2c == 3 & Closeup, STOCK,
          IF( DALDARA == 4 & CP2d == 3 & Closeup, STOCK,
          IF( DALDARA == 5 & CP2e == 3 & Closeup, STOCK,
          IF( DALDARA == 6 & CP2f == 3 & Closeup, STOCK,
          IF( DALDARA == 7 & CP2g == 3 & Closeup, STOCK,
          IF( DALDARA == 8 & CP2h == 3 & Closeup, STOCK,
          IF( DALDARA == 9 & CP2i == 3 & Closeup, STOCK,
          IF( DALDARA == 10 & CP2j == 3 & Closeup, STOCK,
          IF( DALDARA == 11 & CP2k == 3 & Closeup, STOCK,
          IF( DALDARA == 12 & CP2l == 3 & Closeup, STOCK,
          IF( DALDARA == 13 & CP2m == 3 & Closeup, STOCK,
          IF( DALDARA == 14 & CP2n == 3 & Closeup, STOCK,
          IF( DALDARA == 15 & CP2o == 3 & Closeup, STOCK,
          IF( DALDARA == 16 & CP2p == 3 & Closeup, STOCK,
          IF( DALDARA == 17 & CP2q == 3 & Closeup, STOCK,
          IF( DALDARA == 18 & CP2r == 3 & Closeup, STOCK,
          IF( DALDARA == 19 & CP2s == 3 & Closeup, STOCK,
          IF( DALDARA == 20 & CP2t == 3 & Closeup, STOCK,
		  
		  double.NaN))))))))))))))))))) );
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// The DALDARA tests are exact equality on a double, so a value such as 1.5 matches no branch and
// AA1 to AA6 stay NaN on every bar.
var AA2 = IF( DALDARA == 1 & CP2a == 3 & CloseDn, STOCK,
          IF( DALDARA == 2 & CP2b == 3 & CloseDn, STOCK,
          IF( DALDARA == 3 & CP2c == 3 & CloseDn, STOCK,
          IF( DALDARA == 4 & CP2d == 3 & CloseDn, STOCK,
          IF( DALDARA == 5 & CP2e == 3 & CloseDn, STOCK,
          IF( DALDARA == 6 & CP2f == 3 & CloseDn, STOCK,
          IF( DALDARA == 7 & CP2g == 3 & CloseDn, STOCK,
          IF( DALDARA == 8 & CP2h == 3 & CloseDn, STOCK,
          IF( DALDARA == 9 & CP2i == 3 & CloseDn, STOCK,
          IF( DALDARA == 10 & CP2j == 3 & CloseDn, STOCK,
          IF( DALDARA == 11 & CP2k == 3 & CloseDn, STOCK,
          IF( DALDARA == 12 & CP2l == 3 & CloseDn, STOCK,
          IF( DALDARA == 13 & CP2m == 3 & CloseDn, STOCK,
          IF( DALDARA == 14 & CP2n == 3 & CloseDn, STOCK,
          IF( DALDARA == 15 & CP2o == 3 & CloseDn, STOCK,
          IF( DALDARA == 16 & CP2p == 3 & CloseDn, STOCK,
          IF( DALDARA == 17 & CP2q == 3 & CloseDn, STOCK,
          IF( DALDARA == 18 & CP2r == 3 & CloseDn, STOCK,
          IF( DALDARA == 19 & CP2s == 3 & CloseDn, STOCK,
          IF( DALDARA == 20 & CP2t == 3 & CloseDn, STOCK,
		  
		  double.NaN))))))))))))))))))) );
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// AA3 and AA4 cover zone 2, a close strictly between the two filtered values, split by direction
// into an outlined and a filled gold candle.
var AA3 = IF( DALDARA == 1 & CP2a == 2 & Closeup, STOCK,
          IF( DALDARA == 2 & CP2b == 2 & Closeup, STOCK,
          IF( DALDARA == 3 & CP2c == 2 & Closeup, STOCK,
          IF( DALDARA == 4 & CP2d == 2 & Closeup, STOCK,
          IF( DALDARA == 5 & CP2e == 2 & Closeup, STOCK,
          IF( DALDARA == 6 & CP2f == 2 & Closeup, STOCK,
          IF( DALDARA == 7 & CP2g == 2 & Closeup, STOCK,
          IF( DALDARA == 8 & CP2h == 2 & Closeup, STOCK,
          IF( DALDARA == 9 & CP2i == 2 & Closeup, STOCK,
          IF( DALDARA == 10 & CP2j == 2 & Closeup, STOCK,
          IF( DALDARA == 11 & CP2k == 2 & Closeup, STOCK,
          IF( DALDARA == 12 & CP2l == 2 & Closeup, STOCK,
          IF( DALDARA == 13 & CP2m == 2 & Closeup, STOCK,
          IF( DALDARA == 14 & CP2n == 2 & Closeup, STOCK,
          IF( DALDARA == 15 & CP2o == 2 & Closeup, STOCK,
          IF( DALDARA == 16 & CP2p == 2 & Closeup, STOCK,
          IF( DALDARA == 17 & CP2q == 2 & Closeup, STOCK,
          IF( DALDARA == 18 & CP2r == 2 & Closeup, STOCK,
          IF( DALDARA == 19 & CP2s == 2 & Closeup, STOCK,
          IF( DALDARA == 20 & CP2t == 2 & Closeup, STOCK,
		  
		  double.NaN))))))))))))))))))) );
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

var AA4 = IF( DALDARA == 1 & CP2a == 2 & CloseDn, STOCK,
          IF( DALDARA == 2 & CP2b == 2 & CloseDn, STOCK,
          IF( DALDARA == 3 & CP2c == 2 & CloseDn, STOCK,
          IF( DALDARA == 4 & CP2d == 2 & CloseDn, STOCK,
          IF( DALDARA == 5 & CP2e == 2 & CloseDn, STOCK,
          IF( DALDARA == 6 & CP2f == 2 & CloseDn, STOCK,
          IF( DALDARA == 7 & CP2g == 2 & CloseDn, STOCK,
          IF( DALDARA == 8 & CP2h == 2 & CloseDn, STOCK,
          IF( DALDARA == 9 & CP2i == 2 & CloseDn, STOCK,
          IF( DALDARA == 10 & CP2j == 2 & CloseDn, STOCK,
          IF( DALDARA == 11 & CP2k == 2 & CloseDn, STOCK,
          IF( DALDARA == 12 & CP2l == 2 & CloseDn, STOCK,
          IF( DALDARA == 13 & CP2m == 2 & CloseDn, STOCK,
          IF( DALDARA == 14 & CP2n == 2 & CloseDn, STOCK,
          IF( DALDARA == 15 & CP2o == 2 & CloseDn, STOCK,
          IF( DALDARA == 16 & CP2p == 2 & CloseDn, STOCK,
          IF( DALDARA == 17 & CP2q == 2 & CloseDn, STOCK,
          IF( DALDARA == 18 & CP2r == 2 & CloseDn, STOCK,
          IF( DALDARA == 19 & CP2s == 2 & CloseDn, STOCK,
          IF( DALDARA == 20 & CP2t == 2 & CloseDn, STOCK,
		  
		  double.NaN))))))))))))))))))) );
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// AA5 and AA6 cover zone 1, a close at or above both filtered values, split by direction into an
// outlined and a filled blue candle.
var AA5 = IF( DALDARA == 1 & CP2a == 1 & Closeup, STOCK,
          IF( DALDARA == 2 & CP2b == 1 & Closeup, STOCK,
          IF( DALDARA == 3 & CP2c == 1 & Closeup, STOCK,
          IF( DALDARA == 4 & CP2d == 1 & Closeup, STOCK,
          IF( DALDARA == 5 & CP2e == 1 & Closeup, STOCK,
          IF( DALDARA == 6 & CP2f == 1 & Closeup, STOCK,
          IF( DALDARA == 7 & CP2g == 1 & Closeup, STOCK,
          IF( DALDARA == 8 & CP2h == 1 & Closeup, STOCK,
          IF( DALDARA == 9 & CP2i == 1 & Closeup, STOCK,
          IF( DALDARA == 10 & CP2j == 1 & Closeup, STOCK,
          IF( DALDARA == 11 & CP2k == 1 & Closeup, STOCK,
          IF( DALDARA == 12 & CP2l == 1 & Closeup, STOCK,
          IF( DALDARA == 13 & CP2m == 1 & Closeup, STOCK,
          IF( DALDARA == 14 & CP2n == 1 & Closeup, STOCK,
          IF( DALDARA == 15 & CP2o == 1 & Closeup, STOCK,
          IF( DALDARA == 16 & CP2p == 1 & Closeup, STOCK,
          IF( DALDARA == 17 & CP2q == 1 & Closeup, STOCK,
          IF( DALDARA == 18 & CP2r == 1 & Closeup, STOCK,
          IF( DALDARA == 19 & CP2s == 1 & Closeup, STOCK,
          IF( DALDARA == 20 & CP2t == 1 & Closeup, STOCK,
		  
		  double.NaN))))))))))))))))))) );
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var AA6 = IF( DALDARA == 1 & CP2a == 1 & CloseDn, STOCK,
          IF( DALDARA == 2 & CP2b == 1 & CloseDn, STOCK,
          IF( DALDARA == 3 & CP2c == 1 & CloseDn, STOCK,
          IF( DALDARA == 4 & CP2d == 1 & CloseDn, STOCK,
          IF( DALDARA == 5 & CP2e == 1 & CloseDn, STOCK,
          IF( DALDARA == 6 & CP2f == 1 & CloseDn, STOCK,
          IF( DALDARA == 7 & CP2g == 1 & CloseDn, STOCK,
          IF( DALDARA == 8 & CP2h == 1 & CloseDn, STOCK,
          IF( DALDARA == 9 & CP2i == 1 & CloseDn, STOCK,
          IF( DALDARA == 10 & CP2j == 1 & CloseDn, STOCK,
          IF( DALDARA == 11 & CP2k == 1 & CloseDn, STOCK,
          IF( DALDARA == 12 & CP2l == 1 & CloseDn, STOCK,
          IF( DALDARA == 13 & CP2m == 1 & CloseDn, STOCK,
          IF( DALDARA == 14 & CP2n == 1 & CloseDn, STOCK,
          IF( DALDARA == 15 & CP2o == 1 & CloseDn, STOCK,
          IF( DALDARA == 16 & CP2p == 1 & CloseDn, STOCK,
          IF( DALDARA == 17 & CP2q == 1 & CloseDn, STOCK,
          IF( DALDARA == 18 & CP2r == 1 & CloseDn, STOCK,
          IF( DALDARA == 19 & CP2s == 1 & CloseDn, STOCK,
          IF( DALDARA == 20 & CP2t == 1 & CloseDn, STOCK,
		  
		  double.NaN))))))))))))))))))) );
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 21 compares the close with the two pivot lines DD and DD1 instead of the filtered pairs. A
// close exactly on PLmn, below PLmx, is gold.
var AA7 = IF( DALDARA == 21 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

// Close below both pivot lines on a falling bar: filled red, the counterpart of the outlined red
// candle above.
var AA8 = IF( DALDARA == 21 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// When DD equals DD1, PLmn equals PLmx and the gold range is empty. A close equal to both then
// passes this at-or-above test and draws blue.
var AA9 = IF( DALDARA == 21 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var AA10 = IF( DALDARA == 21 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Gold range: close at or above the lower pivot line and strictly below the upper one. Together
// with the two tests above, every close falls into exactly one zone when DALDARA is 21.
var AA11 = IF( DALDARA == 21 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

var AA12 = IF( DALDARA == 21 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// DALDARA 22 does the same test against Tenkan and Kijun. A close exactly on MnTK, below MxTK, is
// gold.
var AA13 = IF( DALDARA == 22 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

// Close below both Tenkan and Kijun on a falling bar draws the filled red candle.
var AA14 = IF( DALDARA == 22 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// Close at or above both Tenkan and Kijun draws blue; when Tenkan equals Kijun, a close on that
// value lands here rather than in gold.
var AA15 = IF( DALDARA == 22 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var AA16 = IF( DALDARA == 22 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Gold range between Tenkan and Kijun, lower bound inclusive and upper bound exclusive, split by
// direction in this series and the next.
var AA17 = IF( DALDARA == 22 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
AA17.Name = "AA17";
AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

var AA18 = IF( DALDARA == 22 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
AA18.Name = "AA18";
AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
#endregion			  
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
SETTEXTVISIBLE( AA17, false );
SETTEXTVISIBLE( AA18, false );	



			// The package holds 43 series: nine band lines, five Ichimoku lines, six cloud fills,
			// three pivot averages, two pivot fills and the eighteen candle series. MID, Base, A,
			// TR, the filters, Min/Max and the zone codes only feed these and are not returned.
			return new FormulaPackage( new[] { UB4,  UB3,  UB2,  UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CloudTK1, CloudTK2, CloudSA1, CloudSA2, CloudTKr1, CloudTKr2, DD, DD1, WD, DDc, DDv, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "" );
		}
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
