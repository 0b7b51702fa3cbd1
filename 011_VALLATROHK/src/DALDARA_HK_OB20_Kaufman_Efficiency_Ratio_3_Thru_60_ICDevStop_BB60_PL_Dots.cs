/*
 * Run builds one package of chart series from the bar history in a single pass. It draws a
 * one-bar-lagged typical-price average with two pairs of close-deviation bands, seven trailing
 * volatility levels with shaded gaps, two short lagged averages and candle overlays. The levels
 * trail under the highs or over the lows depending on a score that ranks close against
 * Ichimoku-style Tenkan, Kijun and two Senkou lines. Twenty efficiency ratios over 3 to 60 bars
 * feed a count of non-negative ones. DALDARA picks which of these tests, or which price range,
 * colours the candles. Besides the provider it is handed, Run reads only the parameter fields.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Draws bands around a lagged typical-price average, shaded zones chosen by a trend-line order
	/// score, and bar colouring chosen by the DALDARA parameter.
	/// </summary>
	[UserCategory("HK")]
	/// <summary>
	/// Clouds
	/// </summary>
	public class DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		#region Instantiate
/// <summary>
/// Run uses these as windows and multipliers. BBN is the window of both MID and its deviation, PZ1
/// and PZ2 scale the inner and outer bands, and the two periods size Tenkan and Kijun. CHIKOU_PLT
/// is only tested against zero, and DALDARA picks the candle rule.
/// </summary>
public double BBN,PZ1,PZ2,TENKANPERIOD,KIJUNPERIOD,CHIKOU_PLT,DALDARA;
/// <summary>
/// Registers the seven parameters as strings. Each name matches one field up to letter case.
/// </summary>
public DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_3_Thru_60_ICDevStop_BB60_PL_Dots()
{
    // BBN sets two windows: the typical-price average behind MID and the close deviation that
    // spaces every band.
    AddParam("BBN","60", "10", "100","",FormulaParamType.Double );
	AddParam("Pz1","1", ".8", "3","",FormulaParamType.Double );
	AddParam("Pz2","2", "1.8", "4","",FormulaParamType.Double );
	AddParam("TenkanPeriod","9", "0", "100","",FormulaParamType.Double );
	AddParam("KijunPeriod","26", "0", "100","",FormulaParamType.Double );
	// Only zero versus any other value matters here, because Run tests CHIKOU_PLT with == 0.
	AddParam("Chikou_Plt","0", "0", "1","",FormulaParamType.Double );
	// DALDARA picks the bar-colouring rule: 1 uses the efficiency-ratio count against its previous
	// bar, 2 to 21 use one efficiency-ratio sign each, 22 uses the short typical-price averages
	// and 23 uses Tenkan and Kijun. Other values colour no bars.
	AddParam("DALDARA","2", "0", "23","",FormulaParamType.Double );
	
}
		#endregion Instantiate			
		
		#region Main
		/// <summary>
		/// Each series is built once over the whole history, and later series reuse earlier ones,
		/// so the statements depend on their order. The variable R151 also changes meaning partway
		/// through.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before the first H, L, C or CLOSE is read, because those
			// series are inherited members and are not taken from DP directly.
			DataProvider = DP;
			
// The one-bar lag keeps the current bar out of its own centre line. With BBN 60, the value at bar
// t averages the typical prices of bars t-60 to t-1.
var R0 = REF(MA((H+L+C)/3,BBN),1);
R0.Name = "MID";
R0.SetAttrs("Width3,ColorBlue");
// The band width uses the deviation of CLOSE, not of the typical price, and it is not lagged like
// MID. With MID 100, deviation 2, PZ1 1 and PZ2 2, the bands are HL 102, LL 98, HL2 104 and LL2
// 96.
var R1 = R0+PZ1*STDP(CLOSE,BBN);
R1.Name = "HL";
R1.SetAttrs("Width2,ColorBlack");
var R2 = R0-PZ1*STDP(CLOSE,BBN);
R2.Name = "LL";
R2.SetAttrs("Width2,ColorBlack");
var R3 = R0+PZ2*STDP(CLOSE,BBN);
R3.Name = "HL2";
R3.SetAttrs("Width2,ColorBlack");
var R4 = R0-PZ2*STDP(CLOSE,BBN);
R4.Name = "LL2";
R4.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE(R0,false);
SETTEXTVISIBLE(R1,false);
SETTEXTVISIBLE(R2,false);
SETTEXTVISIBLE(R3,false);
SETTEXTVISIBLE(R4,false);
// Takes the midpoint of the highest high and lowest low over the window. A 9-bar high of 110 and
// low of 100 give 105.
var R5 = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
R5.Name = "Tenkan";
R5.SetAttrs("ColorCyan");
var R10 = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
R10.Name = "Kijun";
R10.SetAttrs("ColorMagenta");
// Chikou is NaN while CHIKOU_PLT is 0. Otherwise it is close at a negative offset of KIJUNPERIOD,
// the opposite direction from every other REF in this method.
var R6 = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
R6.Name = "Chikou";
R6.SetAttrs("ColorBlack");
// SenkouA averages Tenkan and Kijun, then shifts the result KIJUNPERIOD bars.
var R11 = REF((R5+R10)/2,KIJUNPERIOD);
R11.Name = "SenkouA";
R11.SetAttrs("colorBlue");
// SenkouB takes its midpoint over twice KIJUNPERIOD (52 bars when KIJUNPERIOD is 26) and applies
// the same KIJUNPERIOD shift as SenkouA.
var R13 = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
R13.Name = "SenkouB";
R13.SetAttrs("Colorred");
// MnTK and MxTK bound the Tenkan/Kijun range tested by DALDARA 23.
var R9 = MIN(R5,R10);
R9.Name = "MnTK";
var R14 = MAX(R5,R10);
R14.Name = "MxTK";
// A Tenkan equal to Kijun counts as BLTK, so BLTK and BRTK split every bar where both values are
// numbers.
var R7 = R5>=R10;
R7.Name = "BLTK";
var R8 = R5<R10;
R8.Name = "BRTK";
// SMA1 to SMA5 are close, Tenkan, Kijun, SenkouA and SenkouB. Every ranking condition below is
// written with these five aliases.
var R15 = CLOSE;
R15.Name = "SMA1";
var R16 = R5.Clone();
R16.Name = "SMA2";
var R17 = R10.Clone();
R17.Name = "SMA3";
var R18 = R11.Clone();
R18.Name = "SMA4";
var R19 = R13.Clone();
R19.Name = "SMA5";
// Each condition is a strict chain through all five series, so it fixes one ranking and yields its
// score or 0. Close > Tenkan > Kijun > SenkouA > SenkouB scores 10, and the groups below step down
// to M10 at -10.
var R20 = IF(R15>R16 & R16>R17 & R17>R18 & R18>R19,10,0);
R20.Name = "P10";
var R21 = IF(R15>R16 & R16>R17 & R17>R19 & R19>R18,9,0);
R21.Name = "Con9A";
var R22 = IF(R15>R17 & R17>R16 & R16>R18 & R18>R19,9,0);
R22.Name = "Con9B";
var R23 = IF(R16>R15 & R15>R17 & R17>R18 & R18>R19,9,0);
R23.Name = "Con9C";
var R24 = IF(R15>R16 & R16>R18 & R18>R17 & R17>R19,9,0);
R24.Name = "Con9D";
// Each P or M group sums its conditions, so it holds its score when one of its rankings is present
// and 0 otherwise.
var R25 = R21+R22+R23+R24;
R25.Name = "P9";
var R26 = IF(R15>R17 & R17>R16 & R16>R19 & R19>R18,8,0);
R26.Name = "Con8A";
var R27 = IF(R16>R15 & R15>R17 & R17>R19 & R19>R18,8,0);
R27.Name = "Con8B";
var R28 = IF(R16>R15 & R15>R18 & R18>R17 & R17>R19,8,0);
R28.Name = "Con8C";
var R29 = R26+R27+R28;
R29.Name = "P8";
var R30 = IF(R15>R16 & R16>R19 & R19>R17 & R17>R18,7,0);
R30.Name = "Con7A";
var R31 = IF(R16>R17 & R17>R15 & R15>R18 & R18>R19,7,0);
R31.Name = "Con7B";
var R32 = IF(R17>R15 & R15>R16 & R16>R18 & R18>R19,7,0);
R32.Name = "Con7C";
var R33 = IF(R15>R16 & R16>R18 & R18>R19 & R19>R17,7,0);
R33.Name = "Con7D";
var R34 = IF(R15>R17 & R17>R18 & R18>R16 & R16>R19,7,0);
R34.Name = "Con7E";
var R35 = IF(R15>R18 & R18>R16 & R16>R17 & R17>R19,7,0);
R35.Name = "Con7F";
var R36 = R30+R31+R32+R33+R34+R35;
R36.Name = "P7";
var R37 = IF(R16>R15 & R15>R19 & R19>R17 & R17>R18,6,0);
R37.Name = "Con6A";
var R38 = IF(R16>R17 & R17>R15 & R15>R19 & R19>R18,6,0);
R38.Name = "Con6B";
var R39 = IF(R17>R15 & R15>R16 & R16>R19 & R19>R18,6,0);
R39.Name = "Con6C";
var R40 = IF(R17>R16 & R16>R15 & R15>R18 & R18>R19,6,0);
R40.Name = "Con6D";
var R41 = IF(R15>R16 & R16>R19 & R19>R18 & R18>R17,6,0);
R41.Name = "Con6E";
var R42 = IF(R15>R18 & R18>R17 & R17>R16 & R16>R19,6,0);
R42.Name = "Con6F";
var R43 = IF(R16>R15 & R15>R18 & R18>R19 & R19>R17,6,0);
R43.Name = "Con6G";
var R44 = R37+R38+R39+R40+R41+R42+R43;
R44.Name = "P6";
var R45 = IF(R15>R17 & R17>R19 & R19>R16 & R16>R18,5,0);
R45.Name = "Con5A";
var R46 = IF(R17>R16 & R16>R15 & R15>R19 & R19>R18,5,0);
R46.Name = "Con5B";
var R47 = IF(R16>R15 & R15>R19 & R19>R18 & R18>R17,5,0);
R47.Name = "Con5C";
var R48 = IF(R17>R15 & R15>R18 & R18>R16 & R16>R19,5,0);
R48.Name = "Con5D";
var R49 = IF(R15>R18 & R18>R16 & R16>R19 & R19>R17,5,0);
R49.Name = "Con5E";
var R50 = IF(R16>R18 & R18>R15 & R15>R17 & R17>R19,5,0);
R50.Name = "Con5F";
var R51 = R45+R46+R47+R48+R49+R50;
R51.Name = "P5";
var R52 = IF(R15>R19 & R19>R16 & R16>R17 & R17>R18,4,0);
R52.Name = "Con4A";
var R53 = IF(R15>R17 & R17>R18 & R18>R19 & R19>R16,4,0);
R53.Name = "Con4B";
var R54 = IF(R16>R17 & R17>R18 & R18>R15 & R15>R19,4,0);
R54.Name = "Con4C";
var R55 = IF(R18>R15 & R15>R16 & R16>R17 & R17>R19,4,0);
R55.Name = "Con4D";
var R56 = R52+R53+R54+R55;
R56.Name = "P4";
var R57 = IF(R15>R19 & R19>R17 & R17>R16 & R16>R18,3,0);
R57.Name = "Con3A";
var R58 = IF(R17>R15 & R15>R19 & R19>R16 & R16>R18,3,0);
R58.Name = "Con3B";
var R59 = IF(R15>R19 & R19>R16 & R16>R18 & R18>R17,3,0);
R59.Name = "Con3C";
var R60 = IF(R15>R17 & R17>R19 & R19>R18 & R18>R16,3,0);
R60.Name = "Con3D";
var R61 = IF(R17>R16 & R16>R18 & R18>R15 & R15>R19,3,0);
R61.Name = "Con3E";
var R62 = IF(R15>R18 & R18>R17 & R17>R19 & R19>R16,3,0);
R62.Name = "Con3F";
var R63 = IF(R16>R18 & R18>R15 & R15>R19 & R19>R17,3,0);
R63.Name = "Con3G";
var R64 = IF(R16>R18 & R18>R17 & R17>R15 & R15>R19,3,0);
R64.Name = "Con3H";
var R65 = IF(R18>R15 & R15>R17 & R17>R16 & R16>R19,3,0);
R65.Name = "Con3I";
var R66 = IF(R18>R16 & R16>R15 & R15>R17 & R17>R19,3,0);
R66.Name = "Con3J";
var R67 = R57+R58+R59+R60+R61+R62+R63+R64+R65+R66;
R67.Name = "P3";
var R68 = IF(R16>R19 & R19>R15 & R15>R17 & R17>R18,2,0);
R68.Name = "Con2A";
var R69 = IF(R16>R17 & R17>R19 & R19>R15 & R15>R18,2,0);
R69.Name = "Con2B";
var R70 = IF(R17>R15 & R15>R18 & R18>R19 & R19>R16,2,0);
R70.Name = "Con2C";
var R71 = IF(R15>R18 & R18>R19 & R19>R16 & R16>R17,2,0);
R71.Name = "Con2D";
var R72 = IF(R17>R18 & R18>R15 & R15>R16 & R16>R19,2,0);
R72.Name = "Con2E";
var R73 = IF(R18>R15 & R15>R16 & R16>R19 & R19>R17,2,0);
R73.Name = "Con2F";
var R74 = R68+R69+R70+R71+R72+R73;
R74.Name = "P2";
var R75 = IF(R17>R16 & R16>R19 & R19>R15 & R15>R18,1,0);
R75.Name = "Con1A";
var R76 = IF(R15>R19 & R19>R17 & R17>R18 & R18>R16,1,0);
R76.Name = "Con1B";
var R77 = IF(R16>R19 & R19>R15 & R15>R18 & R18>R17,1,0);
R77.Name = "Con1C";
var R78 = IF(R17>R15 & R15>R19 & R19>R18 & R18>R16,1,0);
R78.Name = "Con1D";
var R79 = IF(R15>R19 & R19>R18 & R18>R16 & R16>R17,1,0);
R79.Name = "Con1E";
var R80 = IF(R15>R18 & R18>R19 & R19>R17 & R17>R16,1,0);
R80.Name = "Con1F";
var R81 = IF(R17>R18 & R18>R16 & R16>R15 & R15>R19,1,0);
R81.Name = "Con1G";
var R82 = IF(R18>R16 & R16>R15 & R15>R19 & R19>R17,1,0);
R82.Name = "Con1H";
var R83 = IF(R18>R16 & R16>R17 & R17>R15 & R15>R19,1,0);
R83.Name = "Con1I";
var R84 = IF(R18>R17 & R17>R15 & R15>R16 & R16>R19,1,0);
R84.Name = "Con1J";
var R85 = R75+R76+R77+R78+R79+R80+R81+R82+R83+R84;
R85.Name = "P1";
// The same pattern continues with negative scores; (0-(1)) is simply -1. Reversed rankings get
// opposite scores: M10 reverses P10, ConM9D reverses Con9A and ConM1A reverses Con1I.
var R86 = IF(R19>R15 & R15>R17 & R17>R16 & R16>R18,(0-(1)),0);
R86.Name = "ConM1A";
var R87 = IF(R19>R16 & R16>R15 & R15>R17 & R17>R18,(0-(1)),0);
R87.Name = "ConM1B";
var R88 = IF(R17>R19 & R19>R15 & R15>R16 & R16>R18,(0-(1)),0);
R88.Name = "ConM1C";
var R89 = IF(R19>R15 & R15>R16 & R16>R18 & R18>R17,(0-(1)),0);
R89.Name = "ConM1D";
var R90 = IF(R16>R17 & R17>R19 & R19>R18 & R18>R15,(0-(1)),0);
R90.Name = "ConM1E";
var R91 = IF(R17>R16 & R16>R18 & R18>R19 & R19>R15,(0-(1)),0);
R91.Name = "ConM1F";
var R92 = IF(R16>R18 & R18>R19 & R19>R15 & R15>R17,(0-(1)),0);
R92.Name = "ConM1G";
var R93 = IF(R16>R18 & R18>R17 & R17>R19 & R19>R15,(0-(1)),0);
R93.Name = "ConM1H";
var R94 = IF(R17>R18 & R18>R15 & R15>R19 & R19>R16,(0-(1)),0);
R94.Name = "ConM1I";
var R95 = IF(R18>R15 & R15>R19 & R19>R16 & R16>R17,(0-(1)),0);
R95.Name = "ConM1J";
var R96 = R86+R87+R88+R89+R90+R91+R92+R93+R94+R95;
R96.Name = "M1";
var R97 = IF(R19>R16 & R16>R15 & R15>R18 & R18>R17,(0-(2)),0);
R97.Name = "ConM2A";
var R98 = IF(R17>R19 & R19>R16 & R16>R15 & R15>R18,(0-(2)),0);
R98.Name = "ConM2B";
var R99 = IF(R17>R16 & R16>R19 & R19>R18 & R18>R15,(0-(2)),0);
R99.Name = "ConM2C";
var R100 = IF(R16>R19 & R19>R18 & R18>R15 & R15>R17,(0-(2)),0);
R100.Name = "ConM2D";
var R101 = IF(R18>R15 & R15>R19 & R19>R17 & R17>R16,(0-(2)),0);
R101.Name = "ConM2E";
var R102 = IF(R18>R17 & R17>R15 & R15>R19 & R19>R16,(0-(2)),0);
R102.Name = "ConM2F";
var R103 = R97+R98+R99+R100+R101+R102;
R103.Name = "M2";
var R104 = IF(R19>R16 & R16>R17 & R17>R15 & R15>R18,(0-(3)),0);
R104.Name = "ConM3A";
var R105 = IF(R19>R17 & R17>R15 & R15>R16 & R16>R18,(0-(3)),0);
R105.Name = "ConM3B";
var R106 = IF(R19>R15 & R15>R17 & R17>R18 & R18>R16,(0-(3)),0);
R106.Name = "ConM3C";
var R107 = IF(R16>R19 & R19>R17 & R17>R18 & R18>R15,(0-(3)),0);
R107.Name = "ConM3D";
var R108 = IF(R17>R19 & R19>R15 & R15>R18 & R18>R16,(0-(3)),0);
R108.Name = "ConM3E";
var R109 = IF(R19>R15 & R15>R18 & R18>R16 & R16>R17,(0-(3)),0);
R109.Name = "ConM3F";
var R110 = IF(R16>R18 & R18>R19 & R19>R17 & R17>R15,(0-(3)),0);
R110.Name = "ConM3G";
var R111 = IF(R17>R18 & R18>R16 & R16>R19 & R19>R15,(0-(3)),0);
R111.Name = "ConM3H";
var R112 = IF(R18>R16 & R16>R19 & R19>R15 & R15>R17,(0-(3)),0);
R112.Name = "ConM3I";
var R113 = IF(R18>R16 & R16>R17 & R17>R19 & R19>R15,(0-(3)),0);
R113.Name = "ConM3J";
var R114 = R104+R105+R106+R107+R108+R109+R110+R111+R112+R113;
R114.Name = "M3";
var R115 = IF(R19>R17 & R17>R16 & R16>R15 & R15>R18,(0-(4)),0);
R115.Name = "ConM4A";
var R116 = IF(R19>R15 & R15>R18 & R18>R17 & R17>R16,(0-(4)),0);
R116.Name = "ConM4B";
var R117 = IF(R16>R19 & R19>R18 & R18>R17 & R17>R15,(0-(4)),0);
R117.Name = "ConM4C";
var R118 = IF(R18>R17 & R17>R16 & R16>R19 & R19>R15,(0-(4)),0);
R118.Name = "ConM4D";
var R119 = R115+R116+R117+R118;
R119.Name = "M4";
var R120 = IF(R19>R17 & R17>R15 & R15>R18 & R18>R16,(0-(5)),0);
R120.Name = "ConM5A";
var R121 = IF(R17>R19 & R19>R16 & R16>R18 & R18>R15,(0-(5)),0);
R121.Name = "ConM5B";
var R122 = IF(R19>R16 & R16>R18 & R18>R15 & R15>R17,(0-(5)),0);
R122.Name = "ConM5C";
var R123 = IF(R17>R18 & R18>R19 & R19>R15 & R15>R16,(0-(5)),0);
R123.Name = "ConM5D";
var R124 = IF(R18>R19 & R19>R15 & R15>R16 & R16>R17,(0-(5)),0);
R124.Name = "ConM5E";
var R125 = IF(R18>R16 & R16>R19 & R19>R17 & R17>R15,(0-(5)),0);
R125.Name = "ConM5F";
var R126 = R120+R121+R122+R123+R124+R125;
R126.Name = "M5";
var R127 = IF(R19>R16 & R16>R17 & R17>R18 & R18>R15,(0-(6)),0);
R127.Name = "ConM6A";
var R128 = IF(R17>R19 & R19>R18 & R18>R15 & R15>R16,(0-(6)),0);
R128.Name = "ConM6B";
var R129 = IF(R17>R18 & R18>R19 & R19>R16 & R16>R15,(0-(6)),0);
R129.Name = "ConM6C";
var R130 = IF(R19>R18 & R18>R15 & R15>R16 & R16>R17,(0-(6)),0);
R130.Name = "ConM6D";
var R131 = IF(R18>R19 & R19>R15 & R15>R17 & R17>R16,(0-(6)),0);
R131.Name = "ConM6E";
var R132 = IF(R18>R17 & R17>R19 & R19>R15 & R15>R16,(0-(6)),0);
R132.Name = "ConM6F";
var R132a = IF(R18>R19 & R19>R16 & R16>R15 & R15>R17,(0-(6)),0);
R132a.Name = "ConM6G";
var R133 = R127+R128+R129+R130+R131+R132+R132a;
R133.Name = "M6";
var R134 = IF(R19>R17 & R17>R16 & R16>R18 & R18>R15,(0-(7)),0);
R134.Name = "ConM7A";
var R135 = IF(R19>R16 & R16>R18 & R18>R17 & R17>R15,(0-(7)),0);
R135.Name = "ConM7B";
var R136 = IF(R17>R19 & R19>R18 & R18>R16 & R16>R15,(0-(7)),0);
R136.Name = "ConM7C";
var R137 = IF(R19>R18 & R18>R15 & R15>R17 & R17>R16,(0-(7)),0);
R137.Name = "ConM7D";
var R138 = IF(R19>R18 & R18>R16 & R16>R15 & R15>R17,(0-(7)),0);
R138.Name = "ConM7E";
var R139 = IF(R18>R17 & R17>R19 & R19>R16 & R16>R15,(0-(7)),0);
R139.Name = "ConM7F";
var R140 = R134+R135+R136+R137+R138+R139;
R140.Name = "M7";
var R141 = IF(R19>R17 & R17>R18 & R18>R15 & R15>R16,(0-(8)),0);
R141.Name = "ConM8A";
var R142 = IF(R18>R19 & R19>R16 & R16>R17 & R17>R15,(0-(8)),0);
R142.Name = "ConM8B";
var R143 = IF(R18>R19 & R19>R17 & R17>R15 & R15>R16,(0-(8)),0);
R143.Name = "ConM8C";
var R144 = R141+R142+R143;
R144.Name = "M8";
var R145 = IF(R19>R17 & R17>R18 & R18>R16 & R16>R15,(0-(9)),0);
R145.Name = "ConM9A";
var R146 = IF(R19>R18 & R18>R16 & R16>R17 & R17>R15,(0-(9)),0);
R146.Name = "ConM9B";
var R147 = IF(R19>R18 & R18>R17 & R17>R15 & R15>R16,(0-(9)),0);
R147.Name = "ConM9C";
var R148 = IF(R18>R19 & R19>R17 & R17>R16 & R16>R15,(0-(9)),0);
R148.Name = "ConM9D";
var R149 = R145+R146+R147+R148;
R149.Name = "M9";
var R150 = IF(R19>R18 & R18>R17 & R17>R16 & R16>R15,(0-(10)),0);
R150.Name = "M10";
// When the five values are all distinct, exactly one strict ranking holds at a bar, and Total adds
// the score of every condition written for that ranking. If any two are equal, no chain can hold
// and Total is 0.
var R151 = R20+R25+R29+R36+R44+R51+R56+R67+R74+R85+R150+R149+R144+R140+R133+R126+R119+R114+R103+R96;
R151.Name = "Total";
R151.SetAttrs("Width2,ColorBlack");
// RT is the order score one bar back.
var R152 = REF(R151,1);
R152.Name = "RT";
R152.SetAttrs("width2,ColorBlue");
// AVTR and SD are the 20-bar mean and deviation of the two-bar range. With highs 105, 107 and lows
// 101, 100, that range is 107 - 100 = 7.
var R153 = MA(HHV(H,2)-LLV(L,2),20);
R153.Name = "AVTR";
var R154 = STD(HHV(H,2)-LLV(L,2),20);
R154.Name = "SD";
// BLV7 to BLV1 trail under the highs as the 20-bar highest of H - AVTR, shifted by -3 to +3 SD.
// With H at 110, AVTR 4 and SD 1 throughout, BLV7 is 103, BLV4 106 and BLV1 109.
var R155 = HHV(H-R153-3*R154,20);
R155.Name = "BLV7";
// BrV7 to BrV1 mirror the BLV levels over the lows. With L at 100 and the same AVTR and SD, BrV7
// is 107, BrV4 104 and BrV1 101, so Val1 sits nearest price on either side.
var R156 = LLV(L+R153+3*R154,20);
R156.Name = "BrV7";
var R157 = HHV(H-R153-2*R154,20);
R157.Name = "BLV6";
var R158 = LLV(L+R153+2*R154,20);
R158.Name = "BrV6";
var R159 = HHV(H-R153-R154,20);
R159.Name = "BLV5";
var R160 = LLV(L+R153+R154,20);
R160.Name = "BrV5";
var R161 = HHV(H-R153,20);
R161.Name = "BLV4";
var R162 = LLV(L+R153,20);
R162.Name = "BrV4";
var R163 = HHV(H-R153+R154,20);
R163.Name = "BLV3";
var R164 = LLV(L+R153-R154,20);
R164.Name = "BrV3";
var R165 = HHV(H-R153+2*R154,20);
R165.Name = "BLV2";
var R166 = LLV(L+R153-2*R154,20);
R166.Name = "BrV2";
var R167 = HHV(H-R153+3*R154,20);
R167.Name = "BLV1";
var R168 = LLV(L+R153-3*R154,20);
R168.Name = "BrV1";
// These IF calls take the order score, because R151 is reassigned only later and the calls already
// hold the earlier object. A score of 0, which includes every tie, selects the BLV side.
var R169 = IF(R151>=0,R155,R156);
R169.Name = "Val7";
R169.SetAttrs("ColorBlack");
var R170 = IF(R151>=0,R157,R158);
R170.Name = "Val6";
R170.SetAttrs("ColorBlue");
var R171 = IF(R151>=0,R159,R160);
R171.Name = "Val5";
R171.SetAttrs("ColorCyan");
var R172 = IF(R151>=0,R161,R162);
R172.Name = "Val4";
R172.SetAttrs("ColorRed");
var R173 = IF(R151>=0,R163,R164);
R173.Name = "Val3";
R173.SetAttrs("ColorGreen");
var R174 = IF(R151>=0,R165,R166);
R174.Name = "Val2";
R174.SetAttrs("ColorLime");
var R175 = IF(R151>=0,R167,R168);
R175.Name = "Val1";
R175.SetAttrs("ColorGold");
// Each FILLRGN has condition 1, so each gap between neighbouring Val lines is shaded on every bar.
// Six fills cover the seven lines from Val1 to Val7.
var R176 = FILLRGN(1,R175,R174);
R176.SetAttrs("Brush#45FFD700");
var R177 = FILLRGN(1,R174,R173);
R177.SetAttrs("Brush#55ADFF2F");
var R178 = FILLRGN(1,R173,R172);
R178.SetAttrs("Brush#35008000");
var R179 = FILLRGN(1,R172,R171);
R179.SetAttrs("Brush#30FF0000");
var R180 = FILLRGN(1,R171,R170);
R180.SetAttrs("Brush#2000FFFF");
var R181 = FILLRGN(1,R170,R169);
R181.SetAttrs("Brush#30D3D3D3");
SETTEXTVISIBLE(R169,false);
SETTEXTVISIBLE(R170,false);
SETTEXTVISIBLE(R171,false);
SETTEXTVISIBLE(R172,false);
SETTEXTVISIBLE(R173,false);
SETTEXTVISIBLE(R174,false);
SETTEXTVISIBLE(R175,false);
// DD is the 3-bar typical-price average lagged one bar, and DD1 is DD lagged one more bar. Their
// max and min bound the region tested by DALDARA 22.
var R182 = REF(MA((H+L+C)/3,3),1);
R182.Name = "DD";
R182.SetAttrs("Width2,ColorDarkGreen");
var R183 = REF(R182,1);
R183.Name = "DD1";
R183.SetAttrs("Width2,ColorDarkGreen");
// WD uses the same one-bar lag as MID, with a 15-bar window.
var R184 = REF(MA((H+L+C)/3,15),1);
R184.Name = "WD";
R184.SetAttrs("Width3,ColorRed");
var R185 = MAX(R182,R183);
R185.Name = "PLmx";
var R186 = MIN(R182,R183);
R186.Name = "PLmn";
SETTEXTVISIBLE(R182,false);
SETTEXTVISIBLE(R183,false);
SETTEXTVISIBLE(R184,false);
// The fill between DD and DD1 uses one brush where DD is above and another where it is below.
// Where the two are equal, neither condition holds and nothing is shaded.
var R187 = FILLRGN((R182>R183),R182,R183);
R187.SetAttrs("Brush#5000FF00");
var R188 = FILLRGN((R182<R183),R182,R183);
R188.SetAttrs("Brush#80008000");
// Each ratio divides the net close change over n bars by the sum of the n one-bar absolute
// changes, for n from 3 to 60 in steps of 3. Closes 10, 11, 12, 11 give a net of 1 and a sum of 3,
// so KER1 is 0.33. The net can never exceed the sum in size, so a ratio with a non-zero sum lies
// between -1 and 1.
var R189 = CLOSE-REF(CLOSE,3);
R189.Name = "Netchg1";
var R190 = SUM(ABS(CLOSE-REF(CLOSE,1)),3);
R190.Name = "SumChg1";
// Rounding to two places happens before the sign test in the A flags below.
var R191 = ROUND(R189/R190,2);
R191.Name = "KER1";
var R192 = CLOSE-REF(CLOSE,6);
R192.Name = "Netchg2";
var R193 = SUM(ABS(CLOSE-REF(CLOSE,1)),6);
R193.Name = "SumChg2";
var R194 = ROUND(R192/R193,2);
R194.Name = "KER2";
var R195 = CLOSE-REF(CLOSE,9);
R195.Name = "Netchg3";
var R196 = SUM(ABS(CLOSE-REF(CLOSE,1)),9);
R196.Name = "SumChg3";
var R197 = ROUND(R195/R196,2);
R197.Name = "KER3";
var R198 = CLOSE-REF(CLOSE,12);
R198.Name = "Netchg4";
var R199 = SUM(ABS(CLOSE-REF(CLOSE,1)),12);
R199.Name = "SumChg4";
var R200 = ROUND(R198/R199,2);
R200.Name = "KER4";
var R201 = CLOSE-REF(CLOSE,15);
R201.Name = "Netchg5";
var R202 = SUM(ABS(CLOSE-REF(CLOSE,1)),15);
R202.Name = "SumChg5";
var R203 = ROUND(R201/R202,2);
R203.Name = "KER5";
var R204 = CLOSE-REF(CLOSE,18);
R204.Name = "Netchg6";
var R205 = SUM(ABS(CLOSE-REF(CLOSE,1)),18);
R205.Name = "SumChg6";
var R206 = ROUND(R204/R205,2);
R206.Name = "KER6";
var R207 = CLOSE-REF(CLOSE,21);
R207.Name = "Netchg7";
var R208 = SUM(ABS(CLOSE-REF(CLOSE,1)),21);
R208.Name = "SumChg7";
var R209 = ROUND(R207/R208,2);
R209.Name = "KER7";
var R210 = CLOSE-REF(CLOSE,24);
R210.Name = "Netchg8";
var R211 = SUM(ABS(CLOSE-REF(CLOSE,1)),24);
R211.Name = "SumChg8";
var R212 = ROUND(R210/R211,2);
R212.Name = "KER8";
var R213 = CLOSE-REF(CLOSE,27);
R213.Name = "Netchg9";
var R214 = SUM(ABS(CLOSE-REF(CLOSE,1)),27);
R214.Name = "SumChg9";
var R215 = ROUND(R213/R214,2);
R215.Name = "KER9";
var R216 = CLOSE-REF(CLOSE,30);
R216.Name = "Netchg10";
var R217 = SUM(ABS(CLOSE-REF(CLOSE,1)),30);
R217.Name = "SumChg10";
var R218 = ROUND(R216/R217,2);
R218.Name = "KER10";
var R219 = CLOSE-REF(CLOSE,33);
R219.Name = "Netchg11";
var R220 = SUM(ABS(CLOSE-REF(CLOSE,1)),33);
R220.Name = "SumChg11";
var R221 = ROUND(R219/R220,2);
R221.Name = "KER11";
var R222 = CLOSE-REF(CLOSE,36);
R222.Name = "Netchg12";
var R223 = SUM(ABS(CLOSE-REF(CLOSE,1)),36);
R223.Name = "SumChg12";
var R224 = ROUND(R222/R223,2);
R224.Name = "KER12";
var R225 = CLOSE-REF(CLOSE,39);
R225.Name = "Netchg13";
var R226 = SUM(ABS(CLOSE-REF(CLOSE,1)),39);
R226.Name = "SumChg13";
var R227 = ROUND(R225/R226,2);
R227.Name = "KER13";
var R228 = CLOSE-REF(CLOSE,42);
R228.Name = "Netchg14";
var R229 = SUM(ABS(CLOSE-REF(CLOSE,1)),42);
R229.Name = "SumChg14";
var R230 = ROUND(R228/R229,2);
R230.Name = "KER14";
var R231 = CLOSE-REF(CLOSE,45);
R231.Name = "Netchg15";
var R232 = SUM(ABS(CLOSE-REF(CLOSE,1)),45);
R232.Name = "SumChg15";
var R233 = ROUND(R231/R232,2);
R233.Name = "KER15";
var R234 = CLOSE-REF(CLOSE,48);
R234.Name = "Netchg16";
var R235 = SUM(ABS(CLOSE-REF(CLOSE,1)),48);
R235.Name = "SumChg16";
var R236 = ROUND(R234/R235,2);
R236.Name = "KER16";
var R237 = CLOSE-REF(CLOSE,51);
R237.Name = "Netchg17";
var R238 = SUM(ABS(CLOSE-REF(CLOSE,1)),51);
R238.Name = "SumChg17";
var R239 = ROUND(R237/R238,2);
R239.Name = "KER17";
var R240 = CLOSE-REF(CLOSE,54);
R240.Name = "Netchg18";
var R241 = SUM(ABS(CLOSE-REF(CLOSE,1)),54);
R241.Name = "SumChg18";
var R242 = ROUND(R240/R241,2);
R242.Name = "KER18";
var R243 = CLOSE-REF(CLOSE,57);
R243.Name = "Netchg19";
var R244 = SUM(ABS(CLOSE-REF(CLOSE,1)),57);
R244.Name = "SumChg19";
var R245 = ROUND(R243/R244,2);
R245.Name = "KER19";
var R246 = CLOSE-REF(CLOSE,60);
R246.Name = "Netchg20";
var R247 = SUM(ABS(CLOSE-REF(CLOSE,1)),60);
R247.Name = "SumChg20";
// KER20 has the longest window, so both its net change and its sum need 61 closes before it has a
// value.
var R248 = ROUND(R246/R247,2);
R248.Name = "KER20";
// A1 to A20 are 1 where the matching ratio is at least 0, so a zero net change counts with the
// rising ones.
var R249 = IF(R191>=0,1,0);
R249.Name = "A1";
var R250 = IF(R194>=0,1,0);
R250.Name = "A2";
var R251 = IF(R197>=0,1,0);
R251.Name = "A3";
var R252 = IF(R200>=0,1,0);
R252.Name = "A4";
var R253 = IF(R203>=0,1,0);
R253.Name = "A5";
var R254 = IF(R206>=0,1,0);
R254.Name = "A6";
var R255 = IF(R209>=0,1,0);
R255.Name = "A7";
var R256 = IF(R212>=0,1,0);
R256.Name = "A8";
var R257 = IF(R215>=0,1,0);
R257.Name = "A9";
var R258 = IF(R218>=0,1,0);
R258.Name = "A10";
var R259 = IF(R221>=0,1,0);
R259.Name = "A11";
var R260 = IF(R224>=0,1,0);
R260.Name = "A12";
var R261 = IF(R227>=0,1,0);
R261.Name = "A13";
var R262 = IF(R230>=0,1,0);
R262.Name = "A14";
var R263 = IF(R233>=0,1,0);
R263.Name = "A15";
var R264 = IF(R236>=0,1,0);
R264.Name = "A16";
var R265 = IF(R239>=0,1,0);
R265.Name = "A17";
var R266 = IF(R242>=0,1,0);
R266.Name = "A18";
var R267 = IF(R245>=0,1,0);
R267.Name = "A19";
var R268 = IF(R248>=0,1,0);
R268.Name = "A20";
// R151 is reassigned to the count of non-negative ratios, from 0 to 20. From here on, Total means
// this count, and it is what DALDARA 1 compares with its previous bar.
R151 = R249+R250+R251+R252+R253+R254+R255+R256+R257+R258+R259+R260+R261+R262+R263+R264+R265+R266+R267+R268;
R151.Name = "Total";
R151.SetAttrs("Width3,ColorBlack");
// TotalA is a 5-bar average of the count.
var R269 = MA(R151,5);
R269.Name = "TotalA";
R269.SetAttrs("Width3,ColorRed");
// Closeup and CloseDn are complementary, and an unchanged close counts as up. Each candle rule
// below therefore pairs a white-brush style for up closes with a solid-coloured style for down
// closes.
var R270 = CLOSE>=REF(CLOSE,1);
R270.Name = "Closeup";
var R271 = CLOSE<REF(CLOSE,1);
R271.Name = "CloseDn";
// The nested IF is a lookup on DALDARA. DALDARA n in 2 to 21 tests flag A(n-1), so DALDARA 2 reads the 3-bar
// ratio. With this layout only one branch can match for a given DALDARA. AA1 and AA2 colour the bars
// where the chosen flag is 0, or where the count fell for DALDARA 1.
var R272 = IF(DALDARA==1 & R151<REF(R151,1) & R270,STOCK,IF(DALDARA==2 & R249==0 & R270,STOCK,IF(DALDARA==3 & R250==0 & R270,STOCK,IF(DALDARA==4 & R251==0 & R270,STOCK,IF(DALDARA==5 & R252==0 & R270,STOCK,IF(DALDARA==6 & R253==0 & R270,STOCK,IF(DALDARA==7 & R254==0 & R270,STOCK,IF(DALDARA==8 & R255==0 & R270,STOCK,IF(DALDARA==9 & R256==0 & R270,STOCK,IF(DALDARA==10 & R257==0 & R270,STOCK,IF(DALDARA==11 & R258==0 & R270,STOCK,IF(DALDARA==12 & R259==0 & R270,STOCK,IF(DALDARA==13 & R260==0 & R270,STOCK,IF(DALDARA==14 & R261==0 & R270,STOCK,IF(DALDARA==15 & R262==0 & R270,STOCK,IF(DALDARA==16 & R263==0 & R270,STOCK,IF(DALDARA==17 & R264==0 & R270,STOCK,IF(DALDARA==18 & R265==0 & R270,STOCK,IF(DALDARA==19 & R266==0 & R270,STOCK,IF(DALDARA==20 & R267==0 & R270,STOCK,IF(DALDARA==21 & R268==0 & R270,STOCK,double.NaN)))))))))))))))))))));
R272.Name = "AA1";
R272.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// AA2 repeats the AA1 lookup with CloseDn in place of Closeup.
var R273 = IF(DALDARA==1 & R151<REF(R151,1) & R271,STOCK,IF(DALDARA==2 & R249==0 & R271,STOCK,IF(DALDARA==3 & R250==0 & R271,STOCK,IF(DALDARA==4 & R251==0 & R271,STOCK,IF(DALDARA==5 & R252==0 & R271,STOCK,IF(DALDARA==6 & R253==0 & R271,STOCK,IF(DALDARA==7 & R254==0 & R271,STOCK,IF(DALDARA==8 & R255==0 & R271,STOCK,IF(DALDARA==9 & R256==0 & R271,STOCK,IF(DALDARA==10 & R257==0 & R271,STOCK,IF(DALDARA==11 & R258==0 & R271,STOCK,IF(DALDARA==12 & R259==0 & R271,STOCK,IF(DALDARA==13 & R260==0 & R271,STOCK,IF(DALDARA==14 & R261==0 & R271,STOCK,IF(DALDARA==15 & R262==0 & R271,STOCK,IF(DALDARA==16 & R263==0 & R271,STOCK,IF(DALDARA==17 & R264==0 & R271,STOCK,IF(DALDARA==18 & R265==0 & R271,STOCK,IF(DALDARA==19 & R266==0 & R271,STOCK,IF(DALDARA==20 & R267==0 & R271,STOCK,IF(DALDARA==21 & R268==0 & R271,STOCK,double.NaN)))))))))))))))))))));
R273.Name = "AA2";
R273.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// AA3 and AA4 take the complementary test: a flag of 1, or a count that held or rose. With DALDARA
// 1, a count going from 12 to 11 lands in AA1 or AA2, while 12 to 12 lands here.
var R274 = IF(DALDARA==1 & R151>=REF(R151,1) & R270,STOCK,IF(DALDARA==2 & R249==1 & R270,STOCK,IF(DALDARA==3 & R250==1 & R270,STOCK,IF(DALDARA==4 & R251==1 & R270,STOCK,IF(DALDARA==5 & R252==1 & R270,STOCK,IF(DALDARA==6 & R253==1 & R270,STOCK,IF(DALDARA==7 & R254==1 & R270,STOCK,IF(DALDARA==8 & R255==1 & R270,STOCK,IF(DALDARA==9 & R256==1 & R270,STOCK,IF(DALDARA==10 & R257==1 & R270,STOCK,IF(DALDARA==11 & R258==1 & R270,STOCK,IF(DALDARA==12 & R259==1 & R270,STOCK,IF(DALDARA==13 & R260==1 & R270,STOCK,IF(DALDARA==14 & R261==1 & R270,STOCK,IF(DALDARA==15 & R262==1 & R270,STOCK,IF(DALDARA==16 & R263==1 & R270,STOCK,IF(DALDARA==17 & R264==1 & R270,STOCK,IF(DALDARA==18 & R265==1 & R270,STOCK,IF(DALDARA==19 & R266==1 & R270,STOCK,IF(DALDARA==20 & R267==1 & R270,STOCK,IF(DALDARA==21 & R268==1 & R270,STOCK,double.NaN)))))))))))))))))))));
R274.Name = "AA3";
R274.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var R275 = IF(DALDARA==1 & R151>=REF(R151,1) & R271,STOCK,IF(DALDARA==2 & R249==1 & R271,STOCK,IF(DALDARA==3 & R250==1 & R271,STOCK,IF(DALDARA==4 & R251==1 & R271,STOCK,IF(DALDARA==5 & R252==1 & R271,STOCK,IF(DALDARA==6 & R253==1 & R271,STOCK,IF(DALDARA==7 & R254==1 & R271,STOCK,IF(DALDARA==8 & R255==1 & R271,STOCK,IF(DALDARA==9 & R256==1 & R271,STOCK,IF(DALDARA==10 & R257==1 & R271,STOCK,IF(DALDARA==11 & R258==1 & R271,STOCK,IF(DALDARA==12 & R259==1 & R271,STOCK,IF(DALDARA==13 & R260==1 & R271,STOCK,IF(DALDARA==14 & R261==1 & R271,STOCK,IF(DALDARA==15 & R262==1 & R271,STOCK,IF(DALDARA==16 & R263==1 & R271,STOCK,IF(DALDARA==17 & R264==1 & R271,STOCK,IF(DALDARA==18 & R265==1 & R271,STOCK,IF(DALDARA==19 & R266==1 & R271,STOCK,IF(DALDARA==20 & R267==1 & R271,STOCK,IF(DALDARA==21 & R268==1 & R271,STOCK,double.NaN)))))))))))))))))))));
R275.Name = "AA4";
R275.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// DALDARA 22 colours bars red below the DD/DD1 range, blue at or above its top, and gold inside
// it (or on the lower line).
var R276 = IF(DALDARA==22 & C<R186 & R270,STOCK,double.NaN);
R276.Name = "AA5";
R276.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var R277 = IF(DALDARA==22 & C<R186 & R271,STOCK,double.NaN);
R277.Name = "AA6";
R277.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// With DD at 101 and DD1 at 99, a close of 98 is red, 101 or above is blue, and 99 up to just
// under 101 is gold. When DD equals DD1, the gold test can never pass.
var R278 = IF(DALDARA==22 & C>=R185 & R270,STOCK,double.NaN);
R278.Name = "AA7";
R278.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var R279 = IF(DALDARA==22 & C>=R185 & R271,STOCK,double.NaN);
R279.Name = "AA8";
R279.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var R280 = IF(DALDARA==22 & C>=R186 & C<R185 & R270,STOCK,double.NaN);
R280.Name = "AA9";
R280.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var R281 = IF(DALDARA==22 & C>=R186 & C<R185 & R271,STOCK,double.NaN);
R281.Name = "AA10";
R281.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 applies the same three-way rule to the Tenkan/Kijun range.
var R282 = IF(DALDARA==23 & C<R9 & R270,STOCK,double.NaN);
R282.Name = "AA11";
R282.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var R283 = IF(DALDARA==23 & C<R9 & R271,STOCK,double.NaN);
R283.Name = "AA12";
R283.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
var R284 = IF(DALDARA==23 & C>=R14 & R270,STOCK,double.NaN);
R284.Name = "AA13";
R284.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var R285 = IF(DALDARA==23 & C>=R14 & R271,STOCK,double.NaN);
R285.Name = "AA14";
R285.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// With Tenkan at 105 and Kijun at 110, closes under 105 are red, 110 and above are blue, and the
// rest are gold. DALDARA holds one value, so at most one of the groups 1 to 21, 22 and 23 draws.
var R286 = IF(DALDARA==23 & C>=R9 & C<R14 & R270,STOCK,double.NaN);
R286.Name = "AA15";
R286.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var R287 = IF(DALDARA==23 & C>=R9 & C<R14 & R271,STOCK,double.NaN);
R287.Name = "AA16";
R287.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
SETTEXTVISIBLE(R272,false);
SETTEXTVISIBLE(R273,false);
SETTEXTVISIBLE(R274,false);
SETTEXTVISIBLE(R275,false);
SETTEXTVISIBLE(R276,false);
SETTEXTVISIBLE(R277,false);
SETTEXTVISIBLE(R278,false);
SETTEXTVISIBLE(R279,false);
SETTEXTVISIBLE(R280,false);
SETTEXTVISIBLE(R281,false);
SETTEXTVISIBLE(R282,false);
SETTEXTVISIBLE(R283,false);
SETTEXTVISIBLE(R284,false);
SETTEXTVISIBLE(R285,false);
SETTEXTVISIBLE(R286,false);
SETTEXTVISIBLE(R287,false);
// The package lists the five band lines, the seven Val lines with their six fills, DD, DD1 and WD
// with their two fills, then the sixteen candle series.
return new FormulaPackage(new FormulaData[]{R0,R1,R2,R3,R4,R169,R170,R171,R172,R173,R174,R175,R176,R177,R178,R179,R180,R181,R182,R183,R184,R187,R188,R272,R273,R274,R275,R276,R277,R278,R279,R280,R281,R282,R283,R284,R285,R286,R287},"");
		}
		#endregion Main
		
        #region Meta
        /// <summary>
        /// LongName returns a fixed title, and Description returns an empty verbatim string.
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
                return @"";
            }
        }
        #endregion Meta
	}
}
