/*
 * Draws a price overlay built from high, low and close: bands around a lagged typical-price
 * average, Ichimoku lines with shaded fills, short and longer lagged averages with a fill between
 * them, and an oscillator that drives bar colouring. Run binds the data provider first, then
 * derives each series from H, L and C using the base formula functions, names it, gives it drawing
 * attributes and hides its value text. The DALDARA parameter picks one of three bar-colouring
 * schemes; any other value leaves all twenty coloured-bar series empty.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_ACC_Green_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback for both the band average and the standard deviation; the constructor registers
        /// a parameter named "BBN" to match, and Run reads this field as a number of bars.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        public DALDARA_HK_ACC_Green_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Float);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Float);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Float);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Float);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Float);
            // Chikou_Plt at 0 makes every chikou value NaN, so the line is not drawn; any other
            // value plots shifted closes.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Float);
            // DALDARA selects bar colouring: 1 by oscillator state, 2 by position against the
            // short averages, 3 by position against tenkan and kijun.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Float);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, since every expression below reads H, L and C
            // through this provider.
            DataProvider = DP;
            //Bollinger bands 
            var mid = REF(MA((H + L + C) / 3, BBN), 1);
            // mid is the BBN-bar average of (H+L+C)/3 shifted back one bar by REF(...,1), so bar
            // 100 with BBN 60 shows the average that ended at bar 99.
            mid.Name = "MID"; mid.SetAttrs("Width3,ColorBlue");
            // Band width is STDP of CLOSE, not of typical price, and it is not lagged like mid;
            // with mid 100, STDP 2, PZ1 1 and PZ2 2, HL is 102 and HL2 is 104.
            var hl = mid + PZ1 * STDP(CLOSE, BBN);
            hl.Name = "HL"; hl.SetAttrs("Width2,ColorBlack");
            var ll = mid - PZ1 * STDP(CLOSE, BBN);
            ll.Name = "LL"; ll.SetAttrs("Width2,ColorBlack");
            var hl2 = mid + PZ2 * STDP(CLOSE, BBN);
            hl2.Name = "HL2"; hl2.SetAttrs("Width2,ColorBlack");
            var ll2 = mid - PZ2 * STDP(CLOSE, BBN);
            ll2.Name = "LL2"; ll2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);

            //Ichimoku Clouds
            var tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
            // range of 110 to 100 gives 105.
            tenkan.Name = "Tenkan"; tenkan.SetAttrs("ColorCyan");
            var kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun"; kijun.SetAttrs("ColorMagenta");
            // The negative offset shifts close by KIJUNPERIOD bars in the opposite direction to
            // the positive REF calls used for the spans.
            var chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou"; chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of tenkan and kijun; colouring mode 3 tests
            // the close against them.
            var MnTK = MIN(tenkan, kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(tenkan, kijun);
            MxTK.Name = "MxTK";
            var BLTK = (tenkan >= kijun);
            BLTK.Name = "BLTK";
            var BRTK = (tenkan < kijun);
            BRTK.Name = "BRTK";
            // SenkouA averages tenkan and kijun, then REF moves it by KIJUNPERIOD bars, 26 by
            // default.
            var SenkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // SenkouB takes its midpoint over a window of twice KIJUNPERIOD, 52 bars by default,
            // with the same shift as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // TkAbv shades where both tenkan and kijun sit above both spans; SbAbv shades where
            // both sit below them.
            var TkAbv = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            TkAbv.SetAttrs("Brush#307FFF00");
            var SbAbv = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            SbAbv.SetAttrs("Brush#30F4A460");
            // The two cloud fills cover the same band between the spans, and the condition picks
            // the colour; where SenkouA equals SenkouB neither fill applies.
            var CldBluAbv = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            CldBluAbv.SetAttrs("Brush#300000FF");
            var CldRedAbv = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CldRedAbv.SetAttrs("Brush#30FF0000");
            var TkBluAbv = FILLRGN(tenkan > kijun, tenkan, kijun);
            TkBluAbv.SetAttrs("Brush#3500FFFF");
            var TkRedAbv = FILLRGN(kijun > tenkan, tenkan, kijun);
            TkRedAbv.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //Daily_Weekly_pivots
            var DD = REF(MA((H + L + C) / 3, 3.0), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 so that mode 2 can test the close against a band
            // whichever of the two is higher.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLt fills when DD rises above DD1 and PLbs when it falls below; equal values fill
            // neither.
            var PLt = FILLRGN(DD > DD1, DD, DD1); PLt.SetAttrs("Brush#5000FF00");
            var PLbs = FILLRGN(DD < DD1, DD, DD1); PLbs.SetAttrs("Brush#80008000");

            //Acc_Oscillator
            var OST = MA((H + L) / 2, 5) - MA((H + L) / 2, 17) - MA(MA((H + L) / 2, 5) - MA((H + L) / 2, 17), 5);
            // OST is the gap between the 5-bar and 17-bar averages of (H+L)/2, minus the 5-bar
            // average of that gap; a gap of 3 with a recent average of 2 gives OST 1.
            OST.Name = "OST";
            // A zero OST counts as Con1. An OST equal to the previous bar meets neither Con3 nor
            // Con4, so none of the four flags below is set on that bar.
            var Con1 = OST >= 0.0; Con1.Name = "Con1";
            var Con2 = OST < 0.0; Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            // Each flag is 1 or NaN, and at most one of the four is 1 on any bar; mode 1 colouring
            // compares them with 1.
            var BullRise = IF(Con1 & Con3, 1, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
            var BullFall = IF(Con1 & Con4, 1, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
            var BearRise = IF(Con2 & Con3, 1, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");
            // An unchanged close counts as Closeup.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            //Colour_bars
            var AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            // STOCK passes the bar through when its condition holds, and NaN hides it. Up closes
            // get a white brush and down closes a solid brush in the outline colour, so each bar
            // matches at most one of the eight mode 1 series.
            var AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            var AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            var AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, a close at
            // that level falls in the >= PLmx case.
            var AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Mode 2: a close below PLmn is red, at or above PLmx is blue, and in between is gold;
            // with PLmn 99, PLmx 101 and close 100 the bar lands in AA13 or AA14.
            var AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 uses the same bounds logic with MnTK and MxTK. A close exactly on MnTK,
            // below MxTK, is gold.
            var AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example: tenkan 105 and kijun 103 give MnTK 103 and MxTK 105, so a close of 106 is
            // blue, 104 is gold and 102 is red.
            var AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Value text is hidden for all twenty bar series, as for the lines above.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false); SETTEXTVISIBLE(AA19, false); SETTEXTVISIBLE(AA20, false);

            // The package holds 41 series; helpers such as OST, the Con flags, MnTK and PLmx only
            // feed the conditions and fills.
            return new FormulaPackage(mid, hl, ll, hl2, ll2, tenkan, kijun, chikou, SenkouA, SenkouB, TkAbv, SbAbv, CldBluAbv, CldRedAbv, TkBluAbv, TkRedAbv, DD, DD1, WD, PLt, PLbs, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, "");
        }

        /// <summary>
        /// Fixed display name, independent of the parameter values.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }


}
