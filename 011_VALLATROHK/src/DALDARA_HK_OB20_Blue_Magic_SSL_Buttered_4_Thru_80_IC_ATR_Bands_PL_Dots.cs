/*
 * Draws a price overlay made of four parts: ATR bands around a smoothed typical price,
 * Ichimoku-style lines and clouds, two short lagged averages with fills between them, and price
 * bars recoloured by one of several rules. Run builds every series as a whole-series expression,
 * with no per-bar loop, and each series is made from ones declared above it. The DALDARA parameter
 * picks the colouring rule. The rule can be a vote across twenty Butterworth-filtered high/low
 * channels, a single one of those channels, or where the close sits against the short-average band
 * or the Tenkan/Kijun band. Only series placed in the returned package are drawn; the rest are
 * intermediates.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Registers the seven user parameters, each given as name, default, minimum and maximum as
		/// strings. For example, BBN defaults to 60 and may range from 10 to 100.
		/// </summary>
		public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_4_Thru_80_IC_ATR_Bands_PL_Dots()
			:base()
		{
			// BBN is the averaging length for MID, the first stage of the band centre.
			AddParam("BBN",  "60","10",  "100", "",JalveVel.Edge.Scripting.FormulaParamType.Int);

			AddParam("P1",  "1",".8",  "3", "",JalveVel.Edge.Scripting.FormulaParamType.Int);
			AddParam("P2",  "2","1.8","4", "",JalveVel.Edge.Scripting.FormulaParamType.Int);
			AddParam("TenkanPeriod",  "9","0",  "100", "",JalveVel.Edge.Scripting.FormulaParamType.Int);
			AddParam("KijunPeriod",  "26","0",  "100", "",JalveVel.Edge.Scripting.FormulaParamType.Int);
			// Chikou_Plt acts as an on/off switch: 0 makes the whole Chikou series NaN, and any
			// other value draws it.
			AddParam("Chikou_Plt", "0","0","1","",JalveVel.Edge.Scripting.FormulaParamType.Int);
			// DALDARA ranges from 0 to 23. Values 1 to 21 drive AA1 to AA4, 22 drives AA5 to AA10,
			// and 23 drives AA11 to AA16. At 0, every candle set is NaN, so no bars are
			// recoloured.
			AddParam("DALDARA", "2","0","23","",JalveVel.Edge.Scripting.FormulaParamType.Int);
		}

		/// <summary>
		/// Run reads the parameter values through these fields, whose names are the upper-case
		/// forms of the parameter names.
		/// </summary>
		public double BBN;
public double P1;
public double P2;
public double TENKANPERIOD;
public double KIJUNPERIOD;
public double CHIKOU_PLT;
public double DALDARA;

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before anything else so that the price series and functions used below
			// operate on the provider passed to this call.
			DataProvider = DP;

			// Typical price (H+L+C)/3 averaged over BBN bars, then shifted one bar back, so each
			// bar's value uses data up to the previous bar only.
			var MID = REF(MA(((H + L) + C) / 3,BBN), 1); MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");
// A second 60-bar average on top of MID. With the default BBN of 60, the centre therefore smooths
// typical price twice over 60 bars.
var Base = MA(MID,60); Base.Name = "Base";
// The multiplier of 1 leaves ATR(10) unchanged; TR then averages it over 60 bars to give a
// steadier band width.
var ATRF = (1 * ATR(10)); ATRF.Name = "A";
var TR = MA(ATRF,60); TR.Name = "TR";
// Each band is Base plus or minus a fixed multiple of TR. For example, with Base 100 and TR 2, UB1
// is 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is 113.7; the lower bands mirror these below
// 100.
var UB4 = Base + (6.85 * TR); UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
var UB3 = Base + (4.25 * TR); UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
var UB2 = Base + (2.618 * TR); UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
var UB1 = Base + (1.618 * TR); UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
// Cen is the centre line that the package draws; Base itself is not in the returned list.
var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
var LB1 = Base - (1.618 * TR); LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
var LB2 = Base - (2.618 * TR); LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
var LB3 = Base - (4.25 * TR); LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
var LB4 = Base - (6.85 * TR); LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
// Midpoint of the highest high and lowest low over the period. For example, if the last 9 bars
// span a high of 110 and a low of 100, Tenkan is 105.
var Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
var Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
// The condition compares a scalar, so it switches the whole series at once. The negative offset
// makes each bar show the close KIJUNPERIOD bars later, so the newest KIJUNPERIOD bars have no
// value.
var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
var MnTK = MIN(new FormulaData[] { Tenkan, Kijun }); MnTK.Name = "MnTK";
var MxTK = MAX(new FormulaData[] { Tenkan, Kijun }); MxTK.Name = "MxTK";
var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
// Shifted forward by KIJUNPERIOD bars, so with the default of 26 the value shown at a bar is the
// Tenkan/Kijun midpoint from 26 bars earlier.
var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
// Uses a lookback of twice KIJUNPERIOD (52 by default) and the same 26-bar shift as SenkouA.
var SenkouB = REF((HHV(H,2 * KIJUNPERIOD) + LLV(L,2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
var MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB }); MnSAB.Name = "MnSAB";
var MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB }); MxSAB.Name = "MxSAB";
var BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
var BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
// Cf1 fills only when both Tenkan and Kijun sit above the top of the cloud. Cf2 fills only when
// both sit below the cloud's bottom. When the pair overlaps the cloud, neither fills.
var Cf1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); Cf1.SetAttrs("Brush#307FFF00");
var Cf2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); Cf2.SetAttrs("Brush#30F4A460");
// Cf3 and Cf4 colour the cloud by which span is on top. Where SenkouA equals SenkouB, neither
// condition holds and nothing is filled.
var Cf3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); Cf3.SetAttrs("Brush#300000FF");
var Cf4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); Cf4.SetAttrs("Brush#30FF0000");
// The same pattern applied between Tenkan and Kijun; bars where the two are equal get no fill.
var Cf5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); Cf5.SetAttrs("Brush#3500FFFF");
var Cf6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); Cf6.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);
// A 3-bar average of typical price, lagged one bar, like MID but much shorter.
var BLUEMAGIC = REF(MA(((H + L) + C) / 3,3), 1); BLUEMAGIC.Name = "DD";
BLUEMAGIC.SetAttrs("Width2,ColorDarkGreen");
// BM is BLUEMAGIC one bar further back, so it reflects data up to two bars before the current one.
var BM = REF(BLUEMAGIC,1); BM.Name = "DD1"; BM.SetAttrs("Width2,ColorDarkGreen");
var MagicWave = REF(MA(((H + L) + C) / 3,15), 1); MagicWave.Name = "WD";
MagicWave.SetAttrs("Width3,ColorRed");
// The upper and lower edges of the band between BLUEMAGIC and BM, used by the DALDARA 22 rule.
var PLmx = MAX(new FormulaData[] { BLUEMAGIC, BM }); PLmx.Name = "PLmx";
var PLmn = MIN(new FormulaData[] { BLUEMAGIC, BM });PLmn.Name = "PLmn";
SETTEXTVISIBLE(BLUEMAGIC, false); SETTEXTVISIBLE(BM, false); SETTEXTVISIBLE(MagicWave, false);
// The fill colour depends on whether BLUEMAGIC rose or fell against its own previous value. Where
// the two are equal, neither fill is drawn.
var LowBlueCloud = FILLRGN(BLUEMAGIC > BM, BLUEMAGIC, BM); LowBlueCloud.SetAttrs("Brush#5000FF00");
var HighBlueCloud = FILLRGN(BLUEMAGIC < BM, BLUEMAGIC, BM); HighBlueCloud.SetAttrs("Brush#80008000");
// Twenty pairs of 2-pole Butterworth filters on HIGH and LOW, with periods from 4 to 80 in steps
// of 4, so pair n uses period 4n. For example, H5/L5 use 20.
var H1 = BUTTERWORTHFILTER_2POLE(HIGH,4); H1.Name = "H1";
var L1 = BUTTERWORTHFILTER_2POLE(LOW,4); L1.Name = "L1";
var H2 = BUTTERWORTHFILTER_2POLE(HIGH,8); H2.Name = "H2";
var L2 = BUTTERWORTHFILTER_2POLE(LOW,8);L2.Name = "L2";
var H3 = BUTTERWORTHFILTER_2POLE(HIGH,12); H3.Name = "H3";
var L3 = BUTTERWORTHFILTER_2POLE(LOW,12); L3.Name = "L3";
var H4 = BUTTERWORTHFILTER_2POLE(HIGH,16); H4.Name = "H4";
var L4 = BUTTERWORTHFILTER_2POLE(LOW,16);L4.Name = "L4";
var H5 = BUTTERWORTHFILTER_2POLE(HIGH,20); H5.Name = "H5";
var L5 = BUTTERWORTHFILTER_2POLE(LOW,20); L5.Name = "L5";
var H6 = BUTTERWORTHFILTER_2POLE(HIGH,24); H6.Name = "H6";
var L6 = BUTTERWORTHFILTER_2POLE(LOW,24);L6.Name = "L6";
var H7 = BUTTERWORTHFILTER_2POLE(HIGH,28); H7.Name = "H7";
var L7 = BUTTERWORTHFILTER_2POLE(LOW,28); L7.Name = "L7";
var H8 = BUTTERWORTHFILTER_2POLE(HIGH,32); H8.Name = "H8";
var L8 = BUTTERWORTHFILTER_2POLE(LOW,32);L8.Name = "L8";
var H9 = BUTTERWORTHFILTER_2POLE(HIGH,36); H9.Name = "H9";
var L9 = BUTTERWORTHFILTER_2POLE(LOW,36); L9.Name = "L9";
var H10 = BUTTERWORTHFILTER_2POLE(HIGH,40); H10.Name = "H10";
var L10 = BUTTERWORTHFILTER_2POLE(LOW,40);L10.Name = "L10";
var H11 = BUTTERWORTHFILTER_2POLE(HIGH,44); H11.Name = "H11";
var L11 = BUTTERWORTHFILTER_2POLE(LOW,44); L11.Name = "L11";
var H12 = BUTTERWORTHFILTER_2POLE(HIGH,48); H12.Name = "H12";
var L12 = BUTTERWORTHFILTER_2POLE(LOW,48);L12.Name = "L12";
var H13 = BUTTERWORTHFILTER_2POLE(HIGH,52); H13.Name = "H13";
var L13 = BUTTERWORTHFILTER_2POLE(LOW,52); L13.Name = "L13";
var H14 = BUTTERWORTHFILTER_2POLE(HIGH,56); H14.Name = "H14";
var L14 = BUTTERWORTHFILTER_2POLE(LOW,56);L14.Name = "L14";
var H15 = BUTTERWORTHFILTER_2POLE(HIGH,60); H15.Name = "H15";
var L15 = BUTTERWORTHFILTER_2POLE(LOW,60); L15.Name = "L15";
var H16 = BUTTERWORTHFILTER_2POLE(HIGH,64); H16.Name = "H16";
var L16 = BUTTERWORTHFILTER_2POLE(LOW,64);L16.Name = "L16";
var H17 = BUTTERWORTHFILTER_2POLE(HIGH,68);H17.Name = "H17";
var L17 = BUTTERWORTHFILTER_2POLE(LOW,68); L17.Name = "L17";
var H18 = BUTTERWORTHFILTER_2POLE(HIGH,72);H18.Name = "H18";
var L18 = BUTTERWORTHFILTER_2POLE(LOW,72);L18.Name = "L18";
var H19 = BUTTERWORTHFILTER_2POLE(HIGH,76);H19.Name = "H19";
var L19 = BUTTERWORTHFILTER_2POLE(LOW,76); L19.Name = "L19";
var H20 = BUTTERWORTHFILTER_2POLE(HIGH,80);H20.Name = "H20";
var L20 = BUTTERWORTHFILTER_2POLE(LOW,80);L20.Name = "L20";
// Each Hlv is +1 when the close is above the filtered high, -1 when it is below the filtered low,
// and 0 between them. The state is worked out fresh on every bar and is not carried over from the
// previous one.
var HlvA = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0)); HlvA.Name = "HlvA";
var HlvB = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0)); HlvB.Name = "HlvB";
var HlvC = IF(CLOSE > H3, 1, IF(CLOSE < L3, -1, 0)); HlvC.Name = "HlvC";
var HlvD = IF(CLOSE > H4, 1, IF(CLOSE < L4, -1, 0)); HlvD.Name = "HlvD";
var HlvE = IF(CLOSE > H5, 1, IF(CLOSE < L5, -1, 0)); HlvE.Name = "HlvE";
var HlvF = IF(CLOSE > H6, 1, IF(CLOSE < L6, -1, 0)); HlvF.Name = "HlvF";
var HlvG = IF(CLOSE > H7, 1, IF(CLOSE < L7, -1, 0)); HlvG.Name = "HlvG";
var HlvH = IF(CLOSE > H8, 1, IF(CLOSE < L8, -1, 0)); HlvH.Name = "HlvH";
var HlvI = IF(CLOSE > H9, 1, IF(CLOSE < L9, -1, 0)); HlvI.Name = "HlvI";
var HlvJ = IF(CLOSE > H10, 1, IF(CLOSE < L10, -1, 0)); HlvJ.Name = "HlvJ";
var HlvK = IF(CLOSE > H11, 1, IF(CLOSE < L11, -1, 0)); HlvK.Name = "HlvK";
var HlvL = IF(CLOSE > H12, 1, IF(CLOSE < L12, -1, 0)); HlvL.Name = "HlvL";
var HlvM = IF(CLOSE > H13, 1, IF(CLOSE < L13, -1, 0)); HlvM.Name = "HlvM";
var HlvN = IF(CLOSE > H14, 1, IF(CLOSE < L14, -1, 0)); HlvN.Name = "HlvN";
var HlvO = IF(CLOSE > H15, 1, IF(CLOSE < L15, -1, 0)); HlvO.Name = "HlvO";
var HlvP = IF(CLOSE > H16, 1, IF(CLOSE < L16, -1, 0)); HlvP.Name = "HlvP";
var HlvQ = IF(CLOSE > H17, 1, IF(CLOSE < L17, -1, 0)); HlvQ.Name = "HlvQ";
var HlvR = IF(CLOSE > H18, 1, IF(CLOSE < L18, -1, 0)); HlvR.Name = "HlvR";
var HlvS = IF(CLOSE > H19, 1, IF(CLOSE < L19, -1, 0)); HlvS.Name = "HlvS";
var HlvT = IF(CLOSE > H20, 1, IF(CLOSE < L20, -1, 0)); HlvT.Name = "HlvT";
// Hlv of 0 takes the same branch as +1, so a close inside the channel is treated like a close
// above it.
var sslDownA = IF(HlvA < 0, H1, L1); sslDownA.Name = "sslDownA";
var sslUpA = IF(HlvA < 0, L1, H1); sslUpA.Name = "sslUpA";
var sslDownB = IF(HlvB < 0, H2, L2); sslDownB.Name = "sslDownB";
var sslUpB = IF(HlvB < 0, L2, H2); sslUpB.Name = "sslUpB";
var sslDownC = IF(HlvC < 0, H3, L3); sslDownC.Name = "sslDownC";
var sslUpC = IF(HlvC < 0, L3, H3); sslUpC.Name = "sslUpC";
var sslDownD = IF(HlvD < 0, H4, L4); sslDownD.Name = "sslDownD";
var sslUpD = IF(HlvD < 0, L4, H4); sslUpD.Name = "sslUpD";
var sslDownE = IF(HlvE < 0, H5, L5); sslDownE.Name = "sslDownE";
var sslUpE = IF(HlvE < 0, L5, H5); sslUpE.Name = "sslUpE";
var sslDownF = IF(HlvF < 0, H6, L6); sslDownF.Name = "sslDownF";
var sslUpF = IF(HlvF < 0, L6, H6); sslUpF.Name = "sslUpF";
var sslDownG = IF(HlvG < 0, H7, L7); sslDownG.Name = "sslDownG";
var sslUpG = IF(HlvG < 0, L7, H7); sslUpG.Name = "sslUpG";
var sslDownH = IF(HlvH < 0, H8, L8); sslDownH.Name = "sslDownH";
var sslUpH = IF(HlvH < 0, L8, H8); sslUpH.Name = "sslUpH";
var sslDownI = IF(HlvI < 0, H9, L9); sslDownI.Name = "sslDownI";
var sslUpI = IF(HlvI < 0, L9, H9); sslUpI.Name = "sslUpI";
var sslDownJ = IF(HlvJ < 0, H10, L10); sslDownJ.Name = "sslDownJ";
var sslUpJ = IF(HlvJ < 0, L10, H10); sslUpJ.Name = "sslUpJ";
var sslDownK = IF(HlvK < 0, H11, L11); sslDownK.Name = "sslDownK";
var sslUpK = IF(HlvK < 0, L11, H11); sslUpK.Name = "sslUpK";
var sslDownL = IF(HlvL < 0, H12, L12);sslDownL.Name = "sslDownL";
var sslUpL = IF(HlvL < 0, L12, H12); sslUpL.Name = "sslUpL";
var sslDownM = IF(HlvM < 0, H13, L13);sslDownM.Name = "sslDownM";
var sslUpM = IF(HlvM < 0, L13, H13); sslUpM.Name = "sslUpM";
var sslDownN = IF(HlvN < 0, H14, L14); sslDownN.Name = "sslDownN";
var sslUpN = IF(HlvN < 0, L14, H14); sslUpN.Name = "sslUpN";
var sslDownO = IF(HlvO < 0, H15, L15); sslDownO.Name = "sslDownO";
var sslUpO = IF(HlvO < 0, L15, H15); sslUpO.Name = "sslUpO";
var sslDownP = IF(HlvP < 0, H16, L16); sslDownP.Name = "sslDownP";
var sslUpP = IF(HlvP < 0, L16, H16); sslUpP.Name = "sslUpP";
var sslDownQ = IF(HlvQ < 0, H17, L17);sslDownQ.Name = "sslDownQ";
var sslUpQ = IF(HlvQ < 0, L17, H17); sslUpQ.Name = "sslUpQ";
var sslDownR = IF(HlvR < 0, H18, L18); sslDownR.Name = "sslDownR";
var sslUpR = IF(HlvR < 0, L18, H18);sslUpR.Name = "sslUpR";
var sslDownS = IF(HlvS < 0, H19, L19); sslDownS.Name = "sslDownS";
var sslUpS = IF(HlvS < 0, L19, H19); sslUpS.Name = "sslUpS";
var sslDownT = IF(HlvT < 0, H20, L20); sslDownT.Name = "sslDownT";
var sslUpT = IF(HlvT < 0, L20, H20); sslUpT.Name = "sslUpT";
// Each A flag is 1 unless the channel is in its -1 state, provided the filtered high sits above
// the filtered low. For example, with H1 105 and L1 100, a close of 102 gives HlvA 0, so sslUpA is
// 105 and sslDownA is 100, and A1 is 1. A close of 99 swaps the two lines, so A1 is 0.
var A1 = IF(sslUpA > sslDownA, 1, 0); A1.Name = "A1";
var A2 = IF(sslUpB > sslDownB, 1, 0); A2.Name = "A2";
var A3 = IF(sslUpC > sslDownC, 1, 0); A3.Name = "A3";
var A4 = IF(sslUpD > sslDownD, 1, 0); A4.Name = "A4";
var A5 = IF(sslUpE > sslDownE, 1, 0); A5.Name = "A5";
var A6 = IF(sslUpF > sslDownF, 1, 0); A6.Name = "A6";
var A7 = IF(sslUpG > sslDownG, 1, 0); A7.Name = "A7";
var A8 = IF(sslUpH > sslDownH, 1, 0); A8.Name = "A8";
var A9 = IF(sslUpI > sslDownI, 1, 0); A9.Name = "A9";
var A10 = IF(sslUpJ > sslDownJ, 1, 0); A10.Name = "A10";
var A11 = IF(sslUpK > sslDownK, 1, 0); A11.Name = "A11";
var A12 = IF(sslUpL > sslDownL, 1, 0); A12.Name = "A12";
var A13 = IF(sslUpM > sslDownM, 1, 0); A13.Name = "A13";
var A14 = IF(sslUpN > sslDownN, 1, 0); A14.Name = "A14";
var A15 = IF(sslUpO > sslDownO, 1, 0); A15.Name = "A15";
var A16 = IF(sslUpP > sslDownP, 1, 0); A16.Name = "A16";
var A17 = IF(sslUpQ > sslDownQ, 1, 0); A17.Name = "A17";
var A18 = IF(sslUpR > sslDownR, 1, 0); A18.Name = "A18";
var A19 = IF(sslUpS > sslDownS, 1, 0); A19.Name = "A19";
var A20 = IF(sslUpT > sslDownT, 1, 0); A20.Name = "A20";
// Total counts the A flags that are 1, giving a value from 0 to 20. It is not in the package; it
// feeds only the DALDARA 1 rule.
var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
// A close equal to the previous close counts as up, so the two flags never hold at the same time.
var Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name = "Closeup";
var CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";
// Selection is done by nesting, and DALDARA picks which branch can be true. A value of 1 uses the
// change in Total: bars where Total fell from the prior bar go to the bearish outline sets. Values
// 2 to 21 use A1 to A20 in order, so DALDARA n reads A(n-1); for example, DALDARA 5 reads A4, the channel
// with period 16. For any other DALDARA value, each branch yields NaN and no bar is drawn.
var AA1 = IF(DALDARA == 1 & Total<REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3  & A2 == 0 & Closeup, STOCK,IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,IF(DALDARA == 5 & A4 == 0 & Closeup,STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9==0 & Closeup, STOCK,IF(DALDARA == 11 & A10==0 & Closeup, STOCK,IF(DALDARA == 12 & A11==0 & Closeup, STOCK,IF(DALDARA == 13 & A12==0 & Closeup, STOCK,IF(DALDARA == 14 & A13==0 & Closeup, STOCK, IF(DALDARA == 15 & A14==0 & Closeup, STOCK,IF(DALDARA == 16 & A15==0 & Closeup, STOCK,IF(DALDARA == 17 & A16==0 & Closeup, STOCK,IF(DALDARA == 18 & A17==0 & Closeup, STOCK, IF(DALDARA == 19 & A18==0 & Closeup, STOCK, IF(DALDARA == 20 & A19==0 & Closeup, STOCK, IF(DALDARA == 21 & A20==0 & Closeup, STOCK, double.NaN)))))))))))))))))))));AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed" );
// AA1 to AA4 split the chosen rule's result by close direction. Up closes get a white body and
// down closes a filled body, with dark red for the bearish case and blue for the bullish case. For
// example, with DALDARA 1, Total moving from 14 to 12 on a lower close lands here in AA2.
var AA2 = IF(DALDARA == 1 & Total<REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3  & A2 == 0 & CloseDn, STOCK,IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,IF(DALDARA == 5 & A4 == 0 & CloseDn,STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9==0 & CloseDn, STOCK,IF(DALDARA == 11 & A10==0 & CloseDn, STOCK,IF(DALDARA == 12 & A11==0 & CloseDn, STOCK,IF(DALDARA == 13 & A12==0 & CloseDn, STOCK,IF(DALDARA == 14 & A13==0 & CloseDn, STOCK, IF(DALDARA == 15 & A14==0 & CloseDn, STOCK,IF(DALDARA == 16 & A15==0 & CloseDn, STOCK,IF(DALDARA == 17 & A16==0 & CloseDn, STOCK,IF(DALDARA == 18 & A17==0 & CloseDn, STOCK, IF(DALDARA == 19 & A18==0 & CloseDn, STOCK, IF(DALDARA == 20 & A19==0 & CloseDn, STOCK, IF(DALDARA == 21 & A20==0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed" );
// AA3 and AA4 take the complement of AA1 and AA2's test (A equal to 1, or Total not falling). For
// example, with DALDARA 1, a Total unchanged at 14 on a higher close lands in AA3.
var AA3 = IF(DALDARA == 1 & Total>=REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,IF(DALDARA == 5 & A4 == 1 & Closeup,STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9==1 & Closeup, STOCK,IF(DALDARA == 11 & A10==1 & Closeup, STOCK,IF(DALDARA == 12 & A11==1 & Closeup, STOCK,IF(DALDARA == 13 & A12==1 & Closeup, STOCK,IF(DALDARA == 14 & A13==1 & Closeup, STOCK, IF(DALDARA == 15 & A14==1 & Closeup, STOCK,IF(DALDARA == 16 & A15==1 & Closeup, STOCK,IF(DALDARA == 17 & A16==1 & Closeup, STOCK,IF(DALDARA == 18 & A17==1 & Closeup, STOCK, IF(DALDARA == 19 & A18==1 & Closeup, STOCK, IF(DALDARA == 20 & A19==1 & Closeup, STOCK, IF(DALDARA == 21 & A20==1 & Closeup, STOCK, double.NaN)))))))))))))))))))));AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
var AA4 = IF(DALDARA == 1 & Total>=REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,IF(DALDARA == 5 & A4 == 1 & CloseDn,STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9==1 & CloseDn, STOCK,IF(DALDARA == 11 & A10==1 & CloseDn, STOCK,IF(DALDARA == 12 & A11==1 & CloseDn, STOCK,IF(DALDARA == 13 & A12==1 & CloseDn, STOCK,IF(DALDARA == 14 & A13==1 & CloseDn, STOCK, IF(DALDARA == 15 & A14==1 & CloseDn, STOCK,IF(DALDARA == 16 & A15==1 & CloseDn, STOCK,IF(DALDARA == 17 & A16==1 & CloseDn, STOCK,IF(DALDARA == 18 & A17==1 & CloseDn, STOCK, IF(DALDARA == 19 & A18==1 & CloseDn, STOCK, IF(DALDARA == 20 & A19==1 & CloseDn, STOCK, IF(DALDARA == 21 & A20==1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
// DALDARA 22 colours bars against the band formed by BLUEMAGIC and its one-bar lag. A close below PLmn
// is red and a close at or above PLmx is blue. A close between the two (or on PLmn) is gold. A close
// exactly on PLmn, below PLmx, is gold.
var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed" );
var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed" );
var AA7= IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
// When BLUEMAGIC equals BM, PLmn equals PLmx and this middle range is empty. For example, if both
// are 50, a close of 50 is blue through AA7 or AA8, never gold.
var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold" );
var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold" );
// DALDARA 23 follows the same red, blue and gold scheme as DALDARA 22, but measures the close against the
// Tenkan/Kijun band (MnTK, MxTK) instead of the short averages.
var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed" );
var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed" );
var AA13= IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
// When Tenkan equals Kijun, MnTK equals MxTK and no bar can be gold. Any close then falls either
// below the band (red) or at or above it (blue).
var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold" );
var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold" );
// Hides the value labels for all sixteen candle sets so that only the coloured bars show.
SETTEXTVISIBLE(AA1,false); SETTEXTVISIBLE(AA2,false); SETTEXTVISIBLE(AA3,false); SETTEXTVISIBLE(AA4,false); SETTEXTVISIBLE(AA5,false); SETTEXTVISIBLE(AA6,false); SETTEXTVISIBLE(AA7,false); SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false); SETTEXTVISIBLE(AA10,false); SETTEXTVISIBLE(AA11,false); SETTEXTVISIBLE(AA12,false); SETTEXTVISIBLE(AA13,false); SETTEXTVISIBLE(AA14,false); SETTEXTVISIBLE(AA15,false); SETTEXTVISIBLE(AA16,false);

			// The order of this list is the order in which the series are handed to the chart.
			// MID, Base, TR, the filters, the flags and Total are left out because they only feed
			// the series listed here.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Cf1,Cf2,Cf3,Cf4,Cf5,Cf6,BLUEMAGIC,BM,MagicWave,LowBlueCloud,HighBlueCloud,
				AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}
		/// <summary>
		/// The display name reported for the formula, which differs from the class name.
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
