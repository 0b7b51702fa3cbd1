/*
 * Builds a chart overlay from the bar data passed to Run: price bands, Ichimoku-style lines, and a
 * colour scheme for the bars. Run first builds two standard-deviation channels around lagged
 * averages of the typical price. It then builds tenkan, kijun and cloud lines with shaded regions
 * between them, and a short pair of lagged averages. Twenty Aroon up-versus-down votes are summed
 * into a score, and the DALDARA parameter picks which signal drives sixteen bar series. These
 * series repaint each bar red, blue or gold, hollow on an up close and filled on a down close.
 */
using System;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class DALDARA_HK_OB20_Aroon_6_Thru_120_IC_DualBB_PL_Dots : FormulaBase
   {
     /// <summary>
     /// Each public field matches, ignoring case, a parameter name registered in the constructor,
     /// and Run reads these fields as its settings. BBN1 and BBN2 are the short and long band
     /// windows, and PZ1 and PZ2 are the deviation multipliers.
     /// </summary>
     public double BBN2;
   public double PZ1;
   public double PZ2;
   public double TENKANPERIOD;
   public double KIJUNPERIOD;
   public double CHIKOU_PLT;
   public double DALDARA;
   public double BBN1;

    public DALDARA_HK_OB20_Aroon_6_Thru_120_IC_DualBB_PL_Dots ()
        {
// The three numbers after the name read as default, lower bound and upper bound, so BBN2 defaults
// to 60 bars within 10 to 100.
AddParam("BBN2", "60", "10", "100", "", FormulaParamType.Double);
// PZ1 only sets the inner long-window band. PZ2 sets the outer long-window band and both
// short-window bands.
AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
// KijunPeriod also sets the cloud shift and, doubled, the senkouB window, so the default 26 gives
// a 52-bar high-low range shifted 26 bars.
AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
// Any value other than 0 turns the chikou line on; at 0 every bar of that line is NaN, so it
// carries nothing.
AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
// DALDARA selects the colour mode. 1 is the vote trend, 2 to 21 are single Aroon readings, 22 is the
// close against the PL channel, and 23 is the close against Tenkan/Kijun.
AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
AddParam("BBN1", "20", "10", "100", "", FormulaParamType.Double);
}


/// <summary>
/// Assigns DP to DataProvider before any series helper is called, then builds every series in one
/// pass and returns them together.
/// </summary>
public override  FormulaPackage Run(IDataProvider DP)
   {
   DataProvider = DP;
   // mid1 averages the typical price (H+L+C)/3 over BBN1 bars and shifts it back one bar, so each
   // bar's centre comes from the bars before it. The STDP of CLOSE added on the next lines is
   // taken on the current bar.
   var mid1 = REF(MA((H + L + C) / 3, BBN1), 1); mid1.Name = "MID1"; mid1.SetAttrs("Width3,ColorBrown");
   // With mid1 at 100, a deviation of 2 and PZ2 of 2, HL1 is 104 and LL1 is 96.
   var hl1 = mid1 + PZ2 * STDP(CLOSE, BBN1); hl1.Name = "HL1"; hl1.SetAttrs("Width2,ColorDarkOrange");
   var ll1 = mid1 - PZ2 * STDP(CLOSE, BBN1) ; ll1.Name = "LL1"; ll1.SetAttrs("Width2,ColorDarkOrange");
   var mid2 = REF(MA((H + L + C) / 3, BBN2), 1); mid2.Name = "MID2"; mid2.SetAttrs("Width3,ColorBlue");
   var hl2 = mid2 + PZ1 * STDP(CLOSE, BBN2); hl2.Name = "HL2"; hl2.SetAttrs("Width2,ColorBlack");
   var ll2 = mid2 - PZ1 * STDP(CLOSE, BBN2); ll2.Name = "LL2"; ll2.SetAttrs("Width2,ColorBlack");
   // The long channel has two widths: with mid2 at 100, a deviation of 3, PZ1 of 1 and PZ2 of 2,
   // HL2/LL2 are 103/97 and HL22/LL22 are 106/94.
   var hl22 = mid2 + PZ2 * STDP(CLOSE, BBN2); hl22.Name = "HL22"; hl22.SetAttrs("Width2,ColorBlack");
   var ll22 = mid2 - PZ2 * STDP(CLOSE, BBN2); ll22.Name = "LL22"; ll22.SetAttrs("Width2,ColorBlack");
   // Turns off the value text of the band lines; the lines themselves are still placed in the
   // returned package.
   SETTEXTVISIBLE(mid1, false);
   SETTEXTVISIBLE(hl1, false);
   SETTEXTVISIBLE(ll1, false);
   SETTEXTVISIBLE(mid2, false);
   SETTEXTVISIBLE(hl2, false);
   SETTEXTVISIBLE(ll2, false);
   SETTEXTVISIBLE(hl22, false);
   SETTEXTVISIBLE(ll22, false);
   // Shades only the bars where a short-window outer band reaches outside the matching long-window
   // outer band, above it for the upper fill and below it for the lower.
   var fillUpperBand=FILLRGN((hl1>hl22), hl1, hl22); fillUpperBand.SetAttrs("Brush#45A9A9A9");
   var fillLowerBand=FILLRGN((ll1<ll22), ll1, ll22); fillLowerBand.SetAttrs("Brush#45A9A9A9");
   // Tenkan and kijun are the midpoint of the highest high and lowest low over their periods, so a
   // 9-bar high of 110 and low of 100 give 105.
   var tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; tenkan.Name = "Tenkan"; tenkan.SetAttrs("ColorCyan");
   var kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; kijun.Name = "Kijun"; kijun.SetAttrs("ColorMagenta");
   // The negative offset reads REF in the opposite direction to REF(x, 1), taking the close
   // KIJUNPERIOD bars away on the other side of each bar.
   var chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); chikou.Name = "Chikou"; chikou.SetAttrs("ColorBlack");
   // mnTK and mxTK bound the tenkan–kijun pair whichever line is on top; the cloud fills and mode
   // 23 compare against these bounds rather than against either line.
   var mnTK = MIN(tenkan, kijun); mnTK.Name = "MnTK";
   var mxTK = MAX(tenkan, kijun); mxTK.Name = "MxTK";
   var blTK = tenkan >= kijun; blTK.Name = "BLTK";
   var brTK = tenkan < kijun; brTK.Name = "BRTK";
   // A positive REF offset takes the value KIJUNPERIOD bars earlier, so by default each bar's
   // cloud comes from data 26 bars back. SenkouB averages over a window twice that long before the
   // same shift.
   var senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD); senkouA.Name = "SenkouA"; senkouA.SetAttrs("colorBlue");
   var senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); senkouB.Name = "SenkouB"; senkouB.SetAttrs("Colorred");
   var mnSAB = MIN(senkouA, senkouB); mnSAB.Name = "MnSAB";
   var mxSAB = MAX(senkouA,senkouB); mxSAB.Name = "MxSAB";
   var blSAB = senkouA >= senkouB; blSAB.Name = "BLSAB";
   var brSAB = senkouA < senkouB; brSAB.Name = "BRSAB";
   // The green fill appears only where both tenkan and kijun sit above the top of the cloud, and
   // the sandy fill only where both sit below its bottom. Bars with either line inside the cloud
   // get neither fill.
   var fillAboveCloud= FILLRGN((mnTK>mxSAB), mnTK, mxSAB); fillAboveCloud.SetAttrs("Brush#307FFF00");
   var fillBelowCloud = FILLRGN((mxTK < mnSAB), mxTK, mnSAB); fillBelowCloud.SetAttrs("Brush#30F4A460");
   // The cloud and tenkan–kijun fills choose colour by which line is higher, and on bars where the
   // two lines are equal neither fill of the pair applies.
   var fillCloudUp = FILLRGN((senkouA > senkouB), senkouA, senkouB); fillCloudUp.SetAttrs("Brush#300000FF");
   var fillCloudDn = FILLRGN((senkouB > senkouA), senkouA, senkouB); fillCloudDn.SetAttrs("Brush#30FF0000");
   var fillTKUp = FILLRGN((tenkan > kijun), tenkan, kijun); fillTKUp.SetAttrs("Brush#3500FFFF");
   var fillTKDn = FILLRGN((kijun > tenkan), tenkan, kijun); fillTKDn.SetAttrs("Brush#30FF00FF");
   SETTEXTVISIBLE(tenkan, false);
   SETTEXTVISIBLE(kijun, false);
   SETTEXTVISIBLE(chikou, false);
   SETTEXTVISIBLE(senkouA, false);
   SETTEXTVISIBLE(senkouB, false);
   // dd is a 3-bar typical-price average shifted back one bar, and dd1 is dd one bar earlier, so
   // the PL channel spans two consecutive averages. wd is a 15-bar version that only appears as a
   // line.
   var dd = REF(MA((H + L + C) / 3, 3), 1); dd.Name = "DD"; dd.SetAttrs("Width2,ColorDarkGreen");
   var dd1 = REF(dd, 1); dd1.Name = "DD1"; dd1.SetAttrs("Width2,ColorDarkGreen");
   var wd = REF(MA((H + L + C) / 3, 15), 1); wd.Name = "WD"; wd.SetAttrs("Width3,ColorRed");
   // plMx and plMn order the pair whichever way it slopes, so dd of 101 and dd1 of 99 give 101 and
   // 99; mode 22 tests the close against them.
   var plMx = MAX(dd, dd1); plMx.Name = "PLmx";
   var plMn = MIN(dd, dd1); plMn.Name = "PLmn";
   SETTEXTVISIBLE(dd, false);
   SETTEXTVISIBLE(dd1, false);
   SETTEXTVISIBLE(wd, false);
   // The lighter green fill marks a rising dd and the darker one a falling dd; equal values get no
   // fill.
   var fillPLUp=FILLRGN((dd>dd1), dd, dd1); fillPLUp.SetAttrs("Brush#5000FF00");
   var fillPLDn = FILLRGN((dd < dd1), dd, dd1); fillPLDn.SetAttrs("Brush#80008000");
   // Each vote aN fetches the UP and DOWN lines of the Aroon formula at period 6×N by name. It is
   // 1 when UP is at least DOWN, so a tie counts as an up vote, and periods run from 6 to 120 in
   // steps of 6.
   var a1 = IF(FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= 0, 1, 0); a1.Name = "A1";
   var a2 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0, 1, 0); a2.Name = "A2";
   var a3 = IF(FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0, 1, 0); a3.Name = "A3";
   var a4 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0, 1, 0); a4.Name = "A4";
   var a5 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0); a5.Name = "A5";
   var a6 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0, 1, 0); a6.Name = "A6";
   var a7 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0, 1, 0); a7.Name = "A7";
   var a8 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0, 1, 0); a8.Name = "A8";
   var a9 = IF(FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= 0, 1, 0); a9.Name = "A9";
   var a10 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0); a10.Name = "A10";
   var a11 = IF(FML("Aroon(66)[UP]") - FML("Aroon(66)[DOWN]") >= 0, 1, 0); a11.Name = "A11";
   var a12 = IF(FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >= 0, 1, 0); a12.Name = "A12";
   var a13 = IF(FML("Aroon(78)[UP]") - FML("Aroon(78)[DOWN]") >= 0, 1, 0); a13.Name = "A13";
   var a14 = IF(FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]") >= 0, 1, 0); a14.Name = "A14";
   var a15 = IF(FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]") >= 0, 1, 0); a15.Name = "A15";
   var a16 = IF(FML("Aroon(96)[UP]") - FML("Aroon(96)[DOWN]") >= 0, 1, 0); a16.Name = "A16";
   var a17 = IF(FML("Aroon(102)[UP]") - FML("Aroon(102)[DOWN]") >= 0, 1, 0); a17.Name = "A17";
   var a18 = IF(FML("Aroon(108)[UP]") - FML("Aroon(108)[DOWN]") >= 0, 1, 0); a18.Name = "A18";
   var a19 = IF(FML("Aroon(114)[UP]") - FML("Aroon(114)[DOWN]") >= 0, 1, 0); a19.Name = "A19";
   var a20 = IF(FML("Aroon(120)[UP]") - FML("Aroon(120)[DOWN]") >= 0, 1, 0); a20.Name = "A20";
   // Multiplying by 5 maps 0 to 20 votes onto 0 to 100, so 13 up votes give 65.
   var total = (a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20) * 5; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
   var totalA = MA(total, 5); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");
   // BSL is 1, -1 or 0 as total rises, falls or holds against the previous bar.
   var bsl = IF(total > REF(total, 1), 1, IF(total < REF(total, 1), -1, 0)); bsl.Name = "BSL";
   // When both closes are numbers, exactly one of closeUp and closeDn holds. They choose a hollow
   // (white brush) or filled bar in every mode.
   var closeUp = CLOSE >= REF(CLOSE, 1); closeUp.Name = "Closeup";
   var closeDn = CLOSE < REF(CLOSE, 1); closeDn.Name = "CloseDn";
   // The nested IF returns STOCK for the first matching mode and NaN otherwise. Mode 1 tests a
   // falling total, and mode N from 2 to 21 tests vote a(N-1) at 0, so DALDARA 7 reads a6, the
   // 36-bar vote. Because DALDARA is compared with ==, a value of 0 or a fractional value paints
   // nothing in these four series.
   var aa1 = IF(DALDARA == 1 & total < REF(total, 1) & closeUp, STOCK, IF(DALDARA == 2 & a1 == 0 & closeUp, STOCK, IF(DALDARA == 3 & a2 == 0 & closeUp, STOCK, IF(DALDARA == 4 & a3 == 0 & closeUp, STOCK, IF(DALDARA == 5 & a4 == 0 & closeUp, STOCK, IF(DALDARA == 6 & a5 == 0 & closeUp, STOCK, IF(DALDARA == 7 & a6 == 0 & closeUp, STOCK, IF(DALDARA == 8 & a7 == 0 & closeUp, STOCK, IF(DALDARA == 9 & a8 == 0 & closeUp, STOCK, IF(DALDARA == 10 & a9 == 0 & closeUp, STOCK, IF(DALDARA == 11 & a10 == 0 & closeUp, STOCK, IF(DALDARA == 12 & a11 == 0 & closeUp, STOCK, IF(DALDARA == 13 & a12 == 0 & closeUp, STOCK, IF(DALDARA == 14 & a13 == 0 & closeUp, STOCK, IF(DALDARA == 15 & a14 == 0 & closeUp, STOCK, IF(DALDARA == 16 & a15 == 0 & closeUp, STOCK, IF(DALDARA == 17 & a16 == 0 & closeUp, STOCK, IF(DALDARA == 18 & a17 == 0 & closeUp, STOCK, IF(DALDARA == 19 & a18 == 0 & closeUp, STOCK, IF(DALDARA == 20 & a19 == 0 & closeUp, STOCK, IF(DALDARA == 21 & a20 == 0 & closeUp, STOCK, double.NaN))))))))))))))))))))); aa1.Name = "AA1"; 
	// aa1 and aa2 paint the down signal dark red, and aa3 and aa4 paint the up signal blue; within
	// each pair the up close is hollow and the down close filled.
	aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	var aa2 = IF(DALDARA == 1 & total < REF(total, 1) & closeDn, STOCK, IF(DALDARA == 2 & a1 == 0 & closeDn, STOCK, IF(DALDARA == 3 & a2 == 0 & closeDn, STOCK, IF(DALDARA == 4 & a3 == 0 & closeDn, STOCK, IF(DALDARA == 5 & a4 == 0 & closeDn, STOCK, IF(DALDARA == 6 & a5 == 0 & closeDn, STOCK, IF(DALDARA == 7 & a6 == 0 & closeDn, STOCK, IF(DALDARA == 8 & a7 == 0 & closeDn, STOCK, IF(DALDARA == 9 & a8 == 0 & closeDn, STOCK, IF(DALDARA == 10 & a9 == 0 & closeDn, STOCK, IF(DALDARA == 11 & a10 == 0 & closeDn, STOCK, IF(DALDARA == 12 & a11 == 0 & closeDn, STOCK, IF(DALDARA == 13 & a12 == 0 & closeDn, STOCK, IF(DALDARA == 14 & a13 == 0 & closeDn, STOCK, IF(DALDARA == 15 & a14 == 0 & closeDn, STOCK, IF(DALDARA == 16 & a15 == 0 & closeDn, STOCK, IF(DALDARA == 17 & a16 == 0 & closeDn, STOCK, IF(DALDARA == 18 & a17 == 0 & closeDn, STOCK, IF(DALDARA == 19 & a18 == 0 & closeDn, STOCK, IF(DALDARA == 20 & a19 == 0 & closeDn, STOCK, IF(DALDARA == 21 & a20 == 0 & closeDn, STOCK, double.NaN))))))))))))))))))))); aa2.Name = "AA2"; 
	aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	// The up-signal tests (total >= previous, vote == 1) are the exact complements of those in aa1
	// and aa2. Paired with closeUp and closeDn, at most one of aa1 to aa4 carries STOCK on any
	// bar.
	var aa3 = IF(DALDARA == 1 & total >= REF(total, 1) & closeUp, STOCK, IF(DALDARA == 2 & a1 == 1 & closeUp, STOCK, IF(DALDARA == 3 & a2 == 1 & closeUp, STOCK, IF(DALDARA == 4 & a3 == 1 & closeUp, STOCK, IF(DALDARA == 5 & a4 == 1 & closeUp, STOCK, IF(DALDARA == 6 & a5 == 1 & closeUp, STOCK, IF(DALDARA == 7 & a6 == 1 & closeUp, STOCK, IF(DALDARA == 8 & a7 == 1 & closeUp, STOCK, IF(DALDARA == 9 & a8 == 1 & closeUp, STOCK, IF(DALDARA == 10 & a9 == 1 & closeUp, STOCK, IF(DALDARA == 11 & a10 == 1 & closeUp, STOCK, IF(DALDARA == 12 & a11 == 1 & closeUp, STOCK, IF(DALDARA == 13 & a12 == 1 & closeUp, STOCK, IF(DALDARA == 14 & a13 == 1 & closeUp, STOCK, IF(DALDARA == 15 & a14 == 1 & closeUp, STOCK, IF(DALDARA == 16 & a15 == 1 & closeUp, STOCK, IF(DALDARA == 17 & a16 == 1 & closeUp, STOCK, IF(DALDARA == 18 & a17 == 1 & closeUp, STOCK, IF(DALDARA == 19 & a18 == 1 & closeUp, STOCK, IF(DALDARA == 20 & a19 == 1 & closeUp, STOCK, IF(DALDARA == 21 & a20 == 1 & closeUp, STOCK, double.NaN))))))))))))))))))))); aa3.Name = "AA3"; 
	aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var aa4 = IF(DALDARA == 1 & total >= REF(total, 1) & closeDn, STOCK, IF(DALDARA == 2 & a1 == 1 & closeDn, STOCK, IF(DALDARA == 3 & a2 == 1 & closeDn, STOCK, IF(DALDARA == 4 & a3 == 1 & closeDn, STOCK, IF(DALDARA == 5 & a4 == 1 & closeDn, STOCK, IF(DALDARA == 6 & a5 == 1 & closeDn, STOCK, IF(DALDARA == 7 & a6 == 1 & closeDn, STOCK, IF(DALDARA == 8 & a7 == 1 & closeDn, STOCK, IF(DALDARA == 9 & a8 == 1 & closeDn, STOCK, IF(DALDARA == 10 & a9 == 1 & closeDn, STOCK, IF(DALDARA == 11 & a10 == 1 & closeDn, STOCK, IF(DALDARA == 12 & a11 == 1 & closeDn, STOCK, IF(DALDARA == 13 & a12 == 1 & closeDn, STOCK, IF(DALDARA == 14 & a13 == 1 & closeDn, STOCK, IF(DALDARA == 15 & a14 == 1 & closeDn, STOCK, IF(DALDARA == 16 & a15 == 1 & closeDn, STOCK, IF(DALDARA == 17 & a16 == 1 & closeDn, STOCK, IF(DALDARA == 18 & a17 == 1 & closeDn, STOCK, IF(DALDARA == 19 & a18 == 1 & closeDn, STOCK, IF(DALDARA == 20 & a19 == 1 & closeDn, STOCK, IF(DALDARA == 21 & a20 == 1 & closeDn, STOCK, double.NaN))))))))))))))))))))); aa4.Name = "AA4"; 
	aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	// Mode 22 compares the close with the PL channel: with plMn at 99 and plMx at 101, a close of
	// 98 is red, 100 is gold and 101 is blue.
	var aa5 = IF(DALDARA == 22 & CLOSE < plMn & closeUp, STOCK, double.NaN); aa5.Name = "AA5"; 
	aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var aa6 = IF(DALDARA == 22 & CLOSE < plMn & closeDn, STOCK, double.NaN); aa6.Name = "AA6"; 
	aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	// CLOSE >= plMx counts as blue. When dd equals dd1 the gold range is empty, and every close is
	// red or blue.
	var aa7 = IF(DALDARA == 22 & CLOSE >= plMx & closeUp, STOCK, double.NaN); aa7.Name = "AA7"; 
	aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var aa8 = IF(DALDARA == 22 & CLOSE >= plMx & closeDn, STOCK, double.NaN); aa8.Name = "AA8"; 
	aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	// A close exactly on plMn, below plMx, is gold. The same rule applies to mnTK in mode 23.
	var aa9 = IF(DALDARA == 22 & CLOSE >= plMn & CLOSE < plMx & closeUp, STOCK, double.NaN); aa9.Name = "AA9"; 
	aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var aa10 = IF(DALDARA == 22 & CLOSE >= plMn & CLOSE < plMx & closeDn, STOCK, double.NaN); aa10.Name = "AA10"; 
	aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	// Mode 23 uses the same six-series layout against mnTK and mxTK: a close below both lines is
	// red, at or above both is blue, and between them is gold.
	var aa11 = IF(DALDARA == 23 & CLOSE < mnTK & closeUp, STOCK, double.NaN); aa11.Name = "AA11"; 
	aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var aa12 = IF(DALDARA == 23 & CLOSE < mnTK & closeDn, STOCK, double.NaN); aa12.Name = "AA12"; 
	aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var aa13 = IF(DALDARA == 23 & CLOSE >= mxTK & closeUp, STOCK, double.NaN); aa13.Name = "AA13"; 
	aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var aa14 = IF(DALDARA == 23 & CLOSE >= mxTK & closeDn, STOCK, double.NaN); aa14.Name = "AA14"; 
	aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	var aa15 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & closeUp, STOCK, double.NaN); aa15.Name = "AA15"; 
	aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var aa16 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & closeDn, STOCK, double.NaN); aa16.Name = "AA16"; 
	aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
   // Turns off the value text for all sixteen bar series.
   SETTEXTVISIBLE(aa1, false);
   SETTEXTVISIBLE(aa2, false);
   SETTEXTVISIBLE(aa3, false);
   SETTEXTVISIBLE(aa4, false);
   SETTEXTVISIBLE(aa5, false);
   SETTEXTVISIBLE(aa6, false);
   SETTEXTVISIBLE(aa7, false);
   SETTEXTVISIBLE(aa8, false);
   SETTEXTVISIBLE(aa9, false);
   SETTEXTVISIBLE(aa10, false);
   SETTEXTVISIBLE(aa11, false);
   SETTEXTVISIBLE(aa12, false);
   SETTEXTVISIBLE(aa13, false);
   SETTEXTVISIBLE(aa14, false);
   SETTEXTVISIBLE(aa15, false);
   SETTEXTVISIBLE(aa16, false);

    // The package carries the band lines, Ichimoku lines, PL lines, their fills and the sixteen
    // bar series, in the order listed.
    return new FormulaPackage( new FormulaData[] {
		  mid1 ,hl1, ll1, mid2 ,hl2, ll2 , hl22, ll22,
		  fillUpperBand , fillLowerBand ,   tenkan,  kijun,   chikou,  senkouA, senkouB ,
	      fillAboveCloud , fillBelowCloud , fillCloudUp , fillCloudDn , fillTKUp , fillTKDn,
		  dd,  dd1,  wd, fillPLUp ,fillPLDn,
	      aa1 ,aa2 ,  aa3,  aa4 ,   aa5  , aa6,  aa7 , aa8  ,  aa9  , aa10 , aa11  ,  aa12  ,   aa13 , aa14  , aa15  , aa16 }
     , "");				
   }

  public override string LongName { get { return "Clouds"; } }
  public override string Description { get { return ""; } }
  }
}
