/*
 * Builds a price-chart overlay from the bar series. Ten stochastic cycles of Fibonacci lengths are
 * each normalised twice and then blended into a single 0 to 100 oscillator, OST. Which side of 50
 * OST is on picks either seven levels hung below recent highs or a mirror set above recent lows.
 * Around these it adds filled bands, a lagged typical-price channel with two deviation widths,
 * short and medium lagged averages, and coloured candle overlays chosen by DALDARA. Run builds
 * each series from the ones above it in a single top-to-bottom pass.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Microsoft.VisualBasic;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class DALDARA_HK_Cycles_3_5_8_13_21_34_55_89_144_233_w_Dev_Stops_BB60_PL_Dots : FormulaBase
{

	/// <summary>
	/// Bar count for the channel's typical-price average and for the close's population deviation.
	/// It pairs with the BBN parameter, which is registered with 60, 10 and 100.
	/// </summary>
	public double BBN;
	/// <summary>
	/// PZ1 and PZ2 multiply the close's deviation for the inner and outer channel lines. With MID
	/// 100 and a deviation of 2, the defaults 1 and 2 put the lines at 102/98 and 104/96.
	/// </summary>
	public double PZ1;
	public double PZ2;
	/// <summary>
	/// Look-back lengths for the two high-low midpoints. KIJUNPERIOD also sets the REF offset of
	/// the chikou series.
	/// </summary>
	public double TENKANPERIOD;
	public double KIJUNPERIOD;
	/// <summary>
	/// At 0 the chikou series is NaN on every bar.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// Picks the candle colouring mode: 1 compares OST with SIGNAL, 2 compares the close with the
	/// two lagged 3-bar averages, 3 compares it with the two midpoints. Any other value matches no
	/// AA overlay.
	/// </summary>
	public double DALDARA;
	
	public DALDARA_HK_Cycles_3_5_8_13_21_34_55_89_144_233_w_Dev_Stops_BB60_PL_Dots() : base()
	{
	
		 // Each entry gives the parameter name, its default and two bounds, as in 60 within 10 to
		 // 100. Each name matches a field above when case is ignored.
		 AddParam("BBN","60","10","100","" );
		 AddParam("Pz1","1",".8","3","" );
		 AddParam("Pz2","2","1.8","4","" );
		 AddParam("TenkanPeriod","9","0","100","" );
		 AddParam("KijunPeriod","26","0","100","" );
		 AddParam("Chikou_Plt","0","0","1","" );
		 AddParam("DALDARA","1","0","3","" );
	}
	
	public override FormulaPackage Run(IDataProvider DP)
	{
	
		DataProvider = DP;
	
		// Each cycle is a stochastic-style position of the close inside its N-bar high-low range,
		// in 0..1, smoothed by a 3-bar EMA. Example: with low 90, high 110 and close 105 the raw
		// value is 15/20 = 0.75. When the range is flat (high equals low) the denominator is zero, so 1 is used instead.
		var Ma3= EMA( (C - LLV( L, 3 ))/IF(HHV( H, 3 ) > LLV( L, 3 ), HHV( H, 3 ) - LLV( L, 3 ), (FormulaData)1), 3 );
		Ma3.Name= "P0";
		var Ma5= EMA( (C - LLV( L, 5 ))/IF(HHV( H, 5 ) > LLV( L, 5 ), HHV( H, 5 ) - LLV( L, 5 ), (FormulaData)1), 3 );
		Ma5.Name= "P1";
		var Ma8= EMA( (C - LLV( L, 8 ))/IF(HHV( H, 8 ) > LLV( L, 8 ), HHV( H, 8 ) - LLV( L, 8 ), (FormulaData)1), 3 );
		Ma8.Name= "P2";
		var Ma13= EMA( (C - LLV( L, 13 ))/IF(HHV( H, 13 ) > LLV( L, 13 ), HHV( H, 13 ) - LLV( L, 13 ), (FormulaData)1), 3 );
		Ma13.Name= "P3";
		var Ma21= EMA( (C - LLV( L, 21 ))/IF(HHV( H, 21 ) > LLV( L, 21 ), HHV( H, 21 ) - LLV( L, 21 ), (FormulaData)1), 3 );
		Ma21.Name= "P4";
		var Ma34= EMA( (C - LLV( L, 34 ))/IF(HHV( H, 34 ) > LLV( L, 34 ), HHV( H, 34 ) - LLV( L, 34 ), (FormulaData)1), 3 );
		Ma34.Name= "P5";
		var Ma55= EMA( (C - LLV( L, 55 ))/IF(HHV( H, 55 ) > LLV( L, 55 ), HHV( H, 55 ) - LLV( L, 55 ), (FormulaData)1), 3 );
		Ma55.Name= "P6";
		var Ma89= EMA( (C - LLV( L, 89 ))/IF(HHV( H, 89 ) > LLV( L, 89 ), HHV( H, 89 ) - LLV( L, 89 ), (FormulaData)1), 3 );
		Ma89.Name= "P7";
		var Ma144= EMA( (C - LLV( L, 144 ))/IF(HHV( H, 144 ) > LLV( L, 144 ), HHV( H, 144 ) - LLV( L, 144 ), (FormulaData)1), 3 );
		Ma144.Name= "P8";
		var Ma233= EMA( (C - LLV( L, 233 ))/IF(HHV( H, 233 ) > LLV( L, 233 ), HHV( H, 233 ) - LLV( L, 233 ), (FormulaData)1), 3 );
		Ma233.Name= "P9";
		// The second stage places each smoothed cycle inside its own N-bar range and smooths it
		// again over 3 bars, so each A series also runs from 0 to 1. Example: Ma13 at 0.6 with a
		// 13-bar range of 0.2 to 0.7 gives 0.4/0.5 = 0.8 before smoothing.
		var Mb3= EMA( (Ma3 - LLV( Ma3, 3 ))/( HHV( Ma3, 3 ) - LLV( Ma3, 3 ) ), 3 );
		Mb3.Name= "A0";
		var Mb5= EMA( (Ma5 - LLV( Ma5, 5 ))/( HHV( Ma5, 5 ) - LLV( Ma5, 5 ) ), 3 );
		Mb5.Name= "A1";
		var Mb8= EMA( (Ma8 - LLV( Ma8, 8 ))/( HHV( Ma8, 8 ) - LLV( Ma8, 8 ) ), 3 );
		Mb8.Name= "A2";
		var Mb13= EMA( (Ma13 - LLV( Ma13, 13 ))/( HHV( Ma13, 13 ) - LLV( Ma13, 13 ) ), 3 );
		Mb13.Name= "A3";
		var Mb21= EMA( (Ma21 - LLV( Ma21, 21 ))/( HHV( Ma21, 21 ) - LLV( Ma21, 21 ) ), 3 );
		Mb21.Name= "A4";
		var Mb34= EMA( (Ma34 - LLV( Ma34, 34 ))/( HHV( Ma34, 34 ) - LLV( Ma34, 34 ) ), 3 );
		Mb34.Name= "A5";
		var Mb55= EMA( (Ma55 - LLV( Ma55, 55 ))/( HHV( Ma55, 55 ) - LLV( Ma55, 55 ) ), 3 );
		Mb55.Name= "A6";
		var Mb89= EMA( (Ma89 - LLV( Ma89, 89 ))/( HHV( Ma89, 89 ) - LLV( Ma89, 89 ) ), 3 );
		Mb89.Name= "A7";
		var Mb144= EMA( (Ma144 - LLV( Ma144, 144 ))/( HHV( Ma144, 144 ) - LLV( Ma144, 144 ) ), 3 );
		Mb144.Name= "A8";
		var Mb233= EMA( (Ma233 - LLV( Ma233, 233 ))/( HHV( Ma233, 233 ) - LLV( Ma233, 233 ) ), 3 );
		Mb233.Name= "A9";
		// The weights 1 to 10 sum to 55, so dividing by 55 keeps the blend in the 0 to 1 span of
		// its inputs. The 233 cycle carries 10/55 of the weight and the 3 cycle 1/55. If every A
		// series is 0.5, the sum is 27.5, then 0.5, and OST is 50 after the two 2-bar means.
		var OST= MA( MA( ( Mb3 + Mb5*2 + Mb8*3 + Mb13*4 + Mb21*5 + Mb34*6 + Mb55*7 + Mb89*8 + Mb144*9 + Mb233*10 ) / 55, 2 ), 2 ) * 100;
		OST.Name= "OST";
		OST.SetAttrs("ColorBlue");
		// Two-bar mean of OST. It is used only to split mode 1 colours.
		var SIGNAL= MA( OST, 2 );
		SIGNAL.Name= "Signal";
		SIGNAL.SetAttrs("width2,ColorBlue");
		// AvTR and SD are the 20-bar mean and standard deviation of the two-bar high-low range.
		// They set how far each level sits from price.
		var AvTR= MA( HHV( H, 2 ) - LLV( L, 2 ), 20 );
		AvTR.Name= "AVTR";
		var SD= STD( HHV( H, 2 ) - LLV( L, 2 ), 20 );
		SD.Name= "SD";
		// Each BLV level is the 20-bar highest of the high less AvTR, shifted by a multiple of SD
		// from -3 to +3, and each BrV level mirrors it from the low. For one bar with high 100,
		// low 90, AvTR 4 and SD 1, the inputs for BLV7 to BLV1 are 93 up to 99 and for BrV7 to
		// BrV1 are 97 down to 91, so level 7 is farthest from price.
		var BLV7= HHV( H - AvTR - 3*SD, 20 );
		BLV7.Name= "BLV7";
		var BrV7= LLV( L + AvTR + 3*SD, 20 );
		BrV7.Name= "BrV7";
		var BLV6= HHV( H - AvTR - 2*SD, 20 );
		BLV6.Name= "BLV6";
		var BrV6= LLV( L + AvTR + 2*SD, 20 );
		BrV6.Name= "BrV6";
		var BLV5= HHV( H - AvTR - 1*SD, 20 );
		BLV5.Name= "BLV5";
		var BrV5= LLV( L + AvTR + 1*SD, 20 );
		BrV5.Name= "BrV5";
		var BLV4= HHV( H - AvTR, 20 );
		BLV4.Name= "BLV4";
		var BrV4= LLV( L + AvTR, 20 );
		BrV4.Name= "BrV4";
		var BLV3= HHV( H - AvTR + 1*SD, 20 );
		BLV3.Name= "BLV3";
		var BrV3= LLV( L + AvTR - 1*SD, 20 );
		BrV3.Name= "BrV3";
		var BLV2= HHV( H - AvTR + 2*SD, 20 );
		BLV2.Name= "BLV2";
		var BrV2= LLV( L + AvTR - 2*SD, 20 );
		BrV2.Name= "BrV2";
		var BLV1= HHV( H - AvTR + 3*SD, 20 );
		BLV1.Name= "BLV1";
		var BrV1= LLV( L + AvTR - 3*SD, 20 );
		BrV1.Name= "BrV1";
		// All seven Val lines use the same test, so they switch sides together. OST exactly 50
		// picks the BLV set.
		var OST_1= IF( OST >= 50, BLV7, BrV7 );
		OST_1.Name= "Val7";
		OST_1.SetAttrs("ColorBlack");
		var OST_2= IF( OST >= 50, BLV6, BrV6 );
		OST_2.Name= "Val6";
		OST_2.SetAttrs("ColorBlue");
		var OST_3= IF( OST >= 50, BLV5, BrV5 );
		OST_3.Name= "Val5";
		OST_3.SetAttrs("ColorCyan");
		var OST_4= IF( OST >= 50, BLV4, BrV4 );
		OST_4.Name= "Val4";
		OST_4.SetAttrs("ColorRed");
		var OST_5= IF( OST >= 50, BLV3, BrV3 );
		OST_5.Name= "Val3";
		OST_5.SetAttrs("ColorGreen");
		var OST_6= IF( OST >= 50, BLV2, BrV2 );
		OST_6.Name= "Val2";
		OST_6.SetAttrs("ColorLime");
		var OST_7= IF( OST >= 50, BLV1, BrV1 );
		OST_7.Name= "Val1";
		OST_7.SetAttrs("ColorGold");
		// A condition of 1 fills on every bar, giving six bands between adjacent Val lines from
		// Val1/Val2 out to Val6/Val7.
		var FILL1= FILLRGN( 1, OST_7, OST_6 );
		FILL1.SetAttrs("Brush#45FFD700");
		var FILL2= FILLRGN( 1, OST_6, OST_5 );
		FILL2.SetAttrs("Brush#55ADFF2F");
		var FILL3= FILLRGN( 1, OST_5, OST_4 );
		FILL3.SetAttrs("Brush#35008000");
		var FILL4= FILLRGN( 1, OST_4, OST_3 );
		FILL4.SetAttrs("Brush#30FF0000");
		var FILL5= FILLRGN( 1, OST_3, OST_2 );
		FILL5.SetAttrs("Brush#2000FFFF");
		var FILL6= FILLRGN( 1, OST_2, OST_1 );
		FILL6.SetAttrs("Brush#30D3D3D3");
		// REF by one bar makes MID come from earlier bars only, so the current bar's price does
		// not move it. The deviation added in the next lines is taken on the current BBN window.
		var HY12= REF( MA( ( H + L + C )/3, BBN ), 1);
		HY12.Name= "MID";
		HY12.SetAttrs("Width3,ColorBlue");
		var HY13= HY12 + PZ1*STDP( CLOSE, BBN);
		HY13.Name= "HL";
		HY13.SetAttrs("Width2,ColorBlack");
		var HY14= HY12 - PZ1*STDP( CLOSE, BBN);
		HY14.Name= "LL";
		HY14.SetAttrs("Width2,ColorBlack");
		var HY15= HY12 + PZ2*STDP( CLOSE, BBN);
		HY15.Name= "HL2";
		HY15.SetAttrs("Width2,ColorBlack");
		var HY16= HY12 - PZ2*STDP( CLOSE, BBN);
		HY16.Name= "LL2";
		HY16.SetAttrs("Width2,ColorBlack");
		SETTEXTVISIBLE( HY12, false );
		SETTEXTVISIBLE( HY13, false );
		SETTEXTVISIBLE( HY14, false );
		SETTEXTVISIBLE( HY15, false );
		SETTEXTVISIBLE( HY16, false );
		// Midpoint of the highest high and lowest low over the period. Example: a high of 110 and
		// a low of 90 give 100.
		var TENKAN= ( HHV( H, TENKANPERIOD ) + LLV( L, TENKANPERIOD ) )/2;
		TENKAN.Name= "Tenkan";
		TENKAN.SetAttrs("ColorCyan");
		var KIJUN= ( HHV( H, KIJUNPERIOD ) + LLV( L, KIJUNPERIOD ) )/2;
		KIJUN.Name= "Kijun";
		KIJUN.SetAttrs("ColorMagenta");
		// The close is taken with a negative REF offset of KIJUNPERIOD, unlike the positive
		// one-bar lags used elsewhere.
		var CHIKOU= IF( CHIKOU_PLT == 0, double.NaN, REF( C, -KIJUNPERIOD));
		CHIKOU.Name= "Chikou";
		CHIKOU.SetAttrs("ColorBlack");
		// The lower and upper of the two midpoints are the bounds for mode 3.
		var MnTK= MIN( TENKAN, KIJUN );
		MnTK.Name= "MnTK";
		var MxTK= MAX( TENKAN, KIJUN );
		MxTK.Name= "MxTK";
		var BLTK= TENKAN >= KIJUN;
		BLTK.Name= "BLTK";
		var BRTK= TENKAN < KIJUN;
		BRTK.Name= "BRTK";
		// DD is the 3-bar typical-price mean lagged one bar, and DD1 is DD one bar further back.
		// Their max and min are the mode 2 bounds.
		var DD= REF( MA( ( H + L + C )/3, 3 ), 1);
		DD.Name= "DD";
		DD.SetAttrs("Width2,ColorDarkGreen");
		var DD1= REF( DD, 1);
		DD1.Name= "DD1";
		DD1.SetAttrs("Width2,ColorDarkGreen");
		var WD= REF( MA( ( H + L + C )/3, 15 ), 1);
		WD.Name= "WD";
		WD.SetAttrs("Width3,ColorRed");
		var PLmx= MAX( DD, DD1 );
		PLmx.Name= "PLmx";
		var PLmn= MIN( DD, DD1 );
		PLmn.Name= "PLmn";
		SETTEXTVISIBLE( DD, false );
		SETTEXTVISIBLE( DD1, false );
		SETTEXTVISIBLE( WD, false );
		// When DD equals DD1, neither fill is drawn.
		var FILLUP= FILLRGN( DD > DD1, DD, DD1 );
		FILLUP.SetAttrs("Brush#5000FF00");
		var FILLDN= FILLRGN( DD < DD1, DD, DD1 );
		FILLDN.SetAttrs("Brush#80008000");
		// These two tests are complementary, and a close equal to the prior close counts as up.
		var Closeup= CLOSE >= REF( CLOSE, 1 );
		Closeup.Name= "Closeup";
		var CloseDn= CLOSE < REF( CLOSE, 1 );
		CloseDn.Name= "CloseDn";
		// Only the AA lines whose DALDARA value matches draw STOCK bars; all the others are NaN and
		// draw nothing. DALDARA = 0 turns bar colouring off. In mode 1, red means OST is below its
		// signal and blue means it is at or above it.
		var AA1= IF((DALDARA == 1 & OST < SIGNAL ) & Closeup, STOCK, double.NaN);
		AA1.Name= "AA1";
		// Up-close bars get a white brush and down-close bars a brush in their line colour, so
		// each colour in a mode uses a pair of overlays.
		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var AA2= IF((DALDARA == 1 & OST < SIGNAL ) & CloseDn, STOCK, double.NaN);
		AA2.Name= "AA2";
		AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var AA3= IF((DALDARA == 1 & OST >= SIGNAL ) & Closeup, STOCK, double.NaN);
		AA3.Name= "AA3";
		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA4= IF((DALDARA == 1 & OST >= SIGNAL ) & CloseDn, STOCK, double.NaN);
		AA4.Name= "AA4";
		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
		// In mode 2, red marks a close under both lagged averages and blue a close at or above
		// both.
		var AA5= IF((DALDARA == 2 & CLOSE < PLmn ) & Closeup, STOCK, double.NaN);
		AA5.Name= "AA5";
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var AA6= IF((DALDARA == 2 & CLOSE < PLmn ) & CloseDn, STOCK, double.NaN);
		AA6.Name= "AA6";
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var AA7= IF((DALDARA == 2 & CLOSE >= PLmx ) & Closeup, STOCK, double.NaN);
		AA7.Name= "AA7";
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA8= IF((DALDARA == 2 & CLOSE >= PLmx ) & CloseDn, STOCK, double.NaN);
		AA8.Name= "AA8";
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// A close exactly on PLmn or MnTK, below the upper line, is gold in mode 3. A close
		// equal to the upper line is coloured blue.
		var AA9= IF((DALDARA == 2 & (CLOSE >= PLmn & CLOSE < PLmx)) & Closeup, STOCK, double.NaN);
		AA9.Name= "AA9";
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA10= IF((DALDARA == 2 & (CLOSE >= PLmn & CLOSE < PLmx)) & CloseDn, STOCK, double.NaN);
		AA10.Name= "AA10";
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Mode 3 repeats the mode 2 layout with the Tenkan/Kijun bounds in place of DD/DD1.
		var AA11= IF((DALDARA == 3 & CLOSE < MnTK ) & Closeup, STOCK, double.NaN);
		AA11.Name= "AA11";
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var AA12= IF((DALDARA == 3 & CLOSE < MnTK ) & CloseDn, STOCK, double.NaN);
		AA12.Name= "AA12";
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var AA13= IF((DALDARA == 3 & CLOSE >= MxTK ) & Closeup, STOCK, double.NaN);
		AA13.Name= "AA13";
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA14= IF((DALDARA == 3 & CLOSE >= MxTK ) & CloseDn, STOCK, double.NaN);
		AA14.Name= "AA14";
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		var AA15= IF((DALDARA == 3 & (CLOSE >= MnTK & CLOSE < MxTK)) & Closeup, STOCK, double.NaN);
		AA15.Name= "AA15";
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA16= IF((DALDARA == 3 & (CLOSE >= MnTK & CLOSE < MxTK)) & CloseDn, STOCK, double.NaN);
		AA16.Name= "AA16";
		AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Labels are hidden for the candle overlays and the Val lines.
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
		SETTEXTVISIBLE( OST_1, false );
		SETTEXTVISIBLE( OST_2, false );
		SETTEXTVISIBLE( OST_3, false );
		SETTEXTVISIBLE( OST_4, false );
		SETTEXTVISIBLE( OST_5, false );
		SETTEXTVISIBLE( OST_6, false );
		SETTEXTVISIBLE( OST_7, false );
		// Only the listed series are returned, in this order. OST, SIGNAL, the cycle stages and
		// the bounds feed the choices above without being in the package.
		return new FormulaPackage( OST_1, OST_2, OST_3, OST_4, OST_5, OST_6, OST_7, FILL1, FILL2, FILL3, FILL4, FILL5, FILL6, HY12, HY13, HY14, HY15, HY16, DD, DD1, WD, FILLUP, FILLDN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16);
	}
	
	public override string LongName
	{
		get
		{
			return "Plot on Price";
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
