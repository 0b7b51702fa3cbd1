/*
 * Builds a chart overlay from close, high and low prices: two sets of standard-deviation bands
 * around N1-bar and N2-bar moving averages, each split into shaded zones at 30, 50 and 70 percent
 * of its outer width, plus a 3-bar and a 6-bar EMA with the gap between them filled. Run also
 * colours price bars by one rule chosen with DALDARA. Values 1 to 10 compare normalised buying and
 * selling pressure over a lookback of five times that value. Value 11 checks the close against the
 * EMA pair, and 12 and 13 check it against the zone lines of the N2 and N1 bands. Each rule is
 * spread over several series that hold STOCK on matching bars and NaN elsewhere, so at most one
 * series draws a given bar. The constructor registers seven parameters, Run reads the matching
 * public fields, and Run returns every drawn series in one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK user category.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_Market_Energy_Buyers_Sellers : FormulaBase
    {
        /// <summary>
        /// Run reads these seven fields and nothing in this class assigns them; their names match
        /// the registered parameters apart from case, as with Pz and PZ, Type and TYPE, Length and
        /// LENGTH.
        /// </summary>
        public double N1;
        public double N2;
        public double PZ;
        public double PZ2;
        public double DALDARA;
        /// <summary>
        /// Run only tests TYPE == 1; any other value, such as 0, selects the second pressure
        /// formula for both the buy and sell sides.
        /// </summary>
        public double TYPE;
        /// <summary>
        /// LENGTH is the window of all twenty SMA calls on the raw pressure values.
        /// </summary>
        public double LENGTH; 
		
        public DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_Market_Energy_Buyers_Sellers()
        {
            // N1 and N2 are the bar counts for the two band sets. Pz and Pz2 are the inner and
            // outer band widths, measured in multiples of the standard deviation. DALDARA picks the
            // bar colouring rule. Type picks the pressure formula, and Length is the averaging
            // window for the pressure values.
            AddParam("N1", "60", "0", "100", "", FormulaParamType.Generic);
            AddParam("N2", "20", "0", "100", "", FormulaParamType.Generic);
            AddParam("Pz", "1", ".8", "3", "", FormulaParamType.Generic);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Generic);
            // DALDARA 1 to 10 pick a pressure lookback of 5 × DALDARA bars (so 4 means 20 bars),
            // 11 to 13 pick the EMA and band rules, and 0 matches no rule, which leaves every
            // colour series NaN.
            AddParam("DALDARA", "1", "0", "13", "", FormulaParamType.Generic);
            AddParam("Type", "1", "0", "1", "", FormulaParamType.Generic);
            AddParam("Length", "150", "100", "200", "", FormulaParamType.Generic);
        }

//Begin Formula Body
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, since every calculation below
            // works on the bars of this call.
            this.DataProvider = DP;
            // HH, LL, HH2 and LL2 all add or subtract a multiple of the same N1-bar population
            // deviation around MID, so both bands share one centre; with MID 100, deviation 5, PZ
            // 1 and PZ2 2 they come to 105, 95, 110 and 90.
            var MID = MA(CLOSE, N1); MID.Name = "MID";
            var HH =   MID + PZ  * STDP(CLOSE, N1); HH.Name = "HH"; HH.SetAttrs("width3,colorBlack");
            var LL =   MID - PZ  * STDP(CLOSE, N1); LL.Name = "LL"; LL.SetAttrs("width3,colorBlack");
            var HH2 =  MID + PZ2 * STDP(CLOSE, N1); HH2.Name = "HH2"; HH2.SetAttrs("width3,colorBlack");
            var LL2 =  MID - PZ2 * STDP(CLOSE, N1); LL2.Name = "LL2"; LL2.SetAttrs("width3,colorBlack");
            // The N2 set draws only the outer PZ2 band; no inner PZ band is built around MIDb.
            var MIDb = MA(CLOSE, N2); MIDb.Name = "MIDb";
            var HH2b = MIDb + PZ2 * STDP(CLOSE, N2); HH2b.Name = "HH2b"; HH2b.SetAttrs("width3,colorBlue");
            var LL2b = MIDb - PZ2 * STDP(CLOSE, N2); LL2b.Name = "LL2b"; LL2b.SetAttrs("width3,colorBlue");
            // Zone lines sit at fixed fractions of the outer band's height, measured up from LL2;
            // with LL2 90 and HH2 110 the height is 20, so A3 is 96, A5 is 100 and A7 is 104.
            // Because the band is symmetric, A5 always falls on MID.
            var Height = HH2 - LL2; Height.Name = "Height";
            var A3 = LL2 + Height * .3; A3.Name = "A3"; A3.SetAttrs("Width2,ColorRed");
            var A5 = LL2 + Height * .5; A5.Name = "A5"; A5.SetAttrs("Width3,ColorBlack");
            var A7 = LL2 + Height * .7; A7.Name = "A7"; A7.SetAttrs("Width2,ColorGreen");
            // The N2 band gets the same split, so A5b falls on MIDb, and A3b and A7b are the lines
            // that Sys2 tests.
            var Heightb = HH2b - LL2b; Heightb.Name = "Heightb";
            var A3b = LL2b + Heightb * .3; A3b.Name = "A3b"; A3b.SetAttrs("Width2,ColorRed");
            var A5b = LL2b + Heightb * .5; A5b.Name = "A5b"; A5b.SetAttrs("Width3,ColorBlue");
            var A7b = LL2b + Heightb * .7; A7b.Name = "A7b"; A7b.SetAttrs("Width2,ColorGreen");
            // Condition 1 fills on every bar. FR6, FR5 and FR4 split the N1 outer band into top
            // (HH2 to A7), middle (A3 to A7) and bottom (A3 to LL2) zones. FR7 to FR9 do the same
            // for the N2 band with their own brushes.
            var FR6 = FILLRGN(1, HH2, A7); FR6.SetAttrs("ExtendLR,Brush#157FFF00");
            var FR5 = FILLRGN(1, A3, A7); FR5.SetAttrs("ExtendLR,Brush#15FFFF00");
            var FR4 = FILLRGN(1, A3, LL2); FR4.SetAttrs("ExtendLR,Brush#15FF0000");
            var FR7 = FILLRGN(1, HH2b, A7b); FR7.SetAttrs("ExtendLR,Brush#357FFF00");
            var FR8 = FILLRGN(1, A3b, A7b); FR8.SetAttrs("ExtendLR,Brush#35FFFF00");
            var FR9 = FILLRGN(1, A3b, LL2b); FR9.SetAttrs("ExtendLR,Brush#35FF0000");
            SETTEXTVISIBLE(HH, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HH2, false); SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(A3, false); SETTEXTVISIBLE(A5, false); SETTEXTVISIBLE(A7, false); SETTEXTVISIBLE(HH2b, false); SETTEXTVISIBLE(LL2b, false);
            SETTEXTVISIBLE(A3b, false); SETTEXTVISIBLE(A5b, false); SETTEXTVISIBLE(A7b, false);
            var MA1 = EMA(CLOSE, 3); MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            var MA2 = EMA(CLOSE, 6); MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorRed");
            // MAmx and MAmn take the larger and smaller of the two EMAs on each bar, so they bound
            // the gap between them whichever EMA is on top.
            var MAmx = MAX(MA1, MA2); MAmx.Name = "MAmx";
            var MAmn = MIN(MA1, MA2); MAmn.Name = "MAmn";
            // Each fill draws only where its condition holds, so the gap takes FR1's brush when
            // the 3-bar EMA is above and FR2's when it is below; on bars where the two are equal
            // neither fills.
            var FR1 = FILLRGN((MA1 > MA2), MA1, MA2); FR1.SetAttrs("Brush#500000FF");
            var FR2 = FILLRGN((MA2 > MA1), MA2, MA1); FR2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(MA1, false); SETTEXTVISIBLE(MA2, false);
            // With MA1 10.2 and MA2 10.0, a close of 10.3 gives 1, 10.1 gives 0 and 9.9 gives -1.
            // A close exactly at MAmx counts as 1 because the test is >=.
            var Sys1 = IF(CLOSE >= MAmx, 1, IF(CLOSE < MAmn, -1, 0)); Sys1.Name = "Sys1";
            // This uses the 20-bar band's 70% and 30% lines. The three states never overlap, so
            // the up and down bar series for DALDARA 12 cover every bar.
            var Sys2 = IF(CLOSE >= A7b, 1, IF(CLOSE < A3b, -1, 0)); Sys2.Name = "Sys2";
            // This is the same rule as Sys2, but against the N1 band's zone lines, for DALDARA 13.
            var Sys3 = IF(CLOSE >= A7, 1, IF(CLOSE < A3, -1, 0)); Sys3.Name = "Sys3";
            // With TYPE 1, VBuy is the close minus the lowest low of the last n bars, the current
            // bar included, so it is not negative; a close of 52 with a 5-bar lowest low of 48
            // gives 4. Otherwise it is the current low minus the lowest low of the n bars ending
            // one bar back, which goes negative when the bar's low is below all of those. The
            // lines below repeat this for n = 5 to 50 in steps of 5.
            var VBuy1 = IF(TYPE == 1, CLOSE - LLV(LOW, 5), LOW - REF(LLV(LOW, 5), 1)); VBuy1.Name = "VBuy1";
            var VBuy2 = IF(TYPE == 1, CLOSE - LLV(LOW, 10), LOW - REF(LLV(LOW, 10), 1)); VBuy2.Name = "VBuy2";
            var VBuy3 = IF(TYPE == 1, CLOSE - LLV(LOW, 15), LOW - REF(LLV(LOW, 15), 1)); VBuy3.Name = "VBuy3";
            var VBuy4 = IF(TYPE == 1, CLOSE - LLV(LOW, 20), LOW - REF(LLV(LOW, 20), 1)); VBuy4.Name = "VBuy4";
            var VBuy5 = IF(TYPE == 1, CLOSE - LLV(LOW, 25), LOW - REF(LLV(LOW, 25), 1)); VBuy5.Name = "VBuy5";
            var VBuy6 = IF(TYPE == 1, CLOSE - LLV(LOW, 30), LOW - REF(LLV(LOW, 30), 1)); VBuy6.Name = "VBuy6";
            var VBuy7 = IF(TYPE == 1, CLOSE - LLV(LOW, 35), LOW - REF(LLV(LOW, 35), 1)); VBuy7.Name = "VBuy7";
            var VBuy8 = IF(TYPE == 1, CLOSE - LLV(LOW, 40), LOW - REF(LLV(LOW, 40), 1)); VBuy8.Name = "VBuy8";
            var VBuy9 = IF(TYPE == 1, CLOSE - LLV(LOW, 45), LOW - REF(LLV(LOW, 45), 1)); VBuy9.Name = "VBuy9";
            var VBuy10 = IF(TYPE == 1, CLOSE - LLV(LOW, 50), LOW - REF(LLV(LOW, 50), 1)); VBuy10.Name = "VBuy10";
            // Each raw value is averaged over LENGTH bars, so each of the ten lookbacks, whose raw
            // sizes grow with n, is measured against its own typical size.
            var AvgBP1 = SMA(VBuy1, LENGTH); AvgBP1.Name = "AvgBP1";
            var AvgBP2 = SMA(VBuy2, LENGTH); AvgBP2.Name = "AvgBP2";
            var AvgBP3 = SMA(VBuy3, LENGTH); AvgBP3.Name = "AvgBP3";
            var AvgBP4 = SMA(VBuy4, LENGTH); AvgBP4.Name = "AvgBP4";
            var AvgBP5 = SMA(VBuy5, LENGTH); AvgBP5.Name = "AvgBP5";
            var AvgBP6 = SMA(VBuy6, LENGTH); AvgBP6.Name = "AvgBP6";
            var AvgBP7 = SMA(VBuy7, LENGTH); AvgBP7.Name = "AvgBP7";
            var AvgBP8 = SMA(VBuy8, LENGTH); AvgBP8.Name = "AvgBP8";
            var AvgBP9 = SMA(VBuy9, LENGTH); AvgBP9.Name = "AvgBP9";
            var AvgBP10 = SMA(VBuy10, LENGTH); AvgBP10.Name = "AvgBP10";
            // Guards the division below: if the average is exactly zero the divisor becomes 1
            // instead of 0, so on that bar the percentage equals VBuy × 100.
            var VarZB1 = IF(2 * AvgBP1 == 0, 1, 2 * AvgBP1); VarZB1.Name = "VarZB1";
            var VarZB2 = IF(2 * AvgBP2 == 0, 1, 2 * AvgBP2); VarZB2.Name = "VarZB2";
            var VarZB3 = IF(2 * AvgBP3 == 0, 1, 2 * AvgBP3); VarZB3.Name = "VarZB3";
            var VarZB4 = IF(2 * AvgBP4 == 0, 1, 2 * AvgBP4); VarZB4.Name = "VarZB4";
            var VarZB5 = IF(2 * AvgBP5 == 0, 1, 2 * AvgBP5); VarZB5.Name = "VarZB5";
            var VarZB6 = IF(2 * AvgBP6 == 0, 1, 2 * AvgBP6); VarZB6.Name = "VarZB6";
            var VarZB7 = IF(2 * AvgBP7 == 0, 1, 2 * AvgBP7); VarZB7.Name = "VarZB7";
            var VarZB8 = IF(2 * AvgBP8 == 0, 1, 2 * AvgBP8); VarZB8.Name = "VarZB8";
            var VarZB9 = IF(2 * AvgBP9 == 0, 1, 2 * AvgBP9); VarZB9.Name = "VarZB9";
            var VarZB10 = IF(2 * AvgBP10 == 0, 1, 2 * AvgBP10); VarZB10.Name = "VarZB10";
            // The raw value as a percentage of twice its average, so a bar at its average reads
            // 50; VBuy 4 against an average of 4 gives 4 / 8 × 100 = 50, and VBuy 8 gives 100.
            var BuyPCT1 = VBuy1 / VarZB1 * 100; BuyPCT1.Name = "BuyPCT1";
            var BuyPCT2 = VBuy2 / VarZB2 * 100; BuyPCT2.Name = "BuyPCT2";
            var BuyPCT3 = VBuy3 / VarZB3 * 100; BuyPCT3.Name = "BuyPCT3";
            var BuyPCT4 = VBuy4 / VarZB4 * 100; BuyPCT4.Name = "BuyPCT4";
            var BuyPCT5 = VBuy5 / VarZB5 * 100; BuyPCT5.Name = "BuyPCT5";
            var BuyPCT6 = VBuy6 / VarZB6 * 100; BuyPCT6.Name = "BuyPCT6";
            var BuyPCT7 = VBuy7 / VarZB7 * 100; BuyPCT7.Name = "BuyPCT7";
            var BuyPCT8 = VBuy8 / VarZB8 * 100; BuyPCT8.Name = "BuyPCT8";
            var BuyPCT9 = VBuy9 / VarZB9 * 100; BuyPCT9.Name = "BuyPCT9";
            var BuyPCT10 = VBuy10 / VarZB10 * 100; BuyPCT10.Name = "BuyPCT10";
            // Mirror of VBuy. With TYPE 1 it is the n-bar highest high minus the close. Otherwise
            // it is the previous bar's n-bar highest high minus the current high, which goes
            // negative on a bar that makes a new high. The averaging, the zero guard and the
            // percentage then follow the same steps as the buy side.
            var VSell1 = IF(TYPE == 1, HHV(HIGH, 5) - CLOSE, REF(HHV(HIGH, 5), 1) - HIGH); VSell1.Name = "VSell1";
            var VSell2 = IF(TYPE == 1, HHV(HIGH, 10) - CLOSE, REF(HHV(HIGH, 10), 1) - HIGH); VSell2.Name = "VSell2";
            var VSell3 = IF(TYPE == 1, HHV(HIGH, 15) - CLOSE, REF(HHV(HIGH, 15), 1) - HIGH); VSell3.Name = "VSell3";
            var VSell4 = IF(TYPE == 1, HHV(HIGH, 20) - CLOSE, REF(HHV(HIGH, 20), 1) - HIGH); VSell4.Name = "VSell4";
            var VSell5 = IF(TYPE == 1, HHV(HIGH, 25) - CLOSE, REF(HHV(HIGH, 25), 1) - HIGH); VSell5.Name = "VSell5";
            var VSell6 = IF(TYPE == 1, HHV(HIGH, 30) - CLOSE, REF(HHV(HIGH, 30), 1) - HIGH); VSell6.Name = "VSell6";
            var VSell7 = IF(TYPE == 1, HHV(HIGH, 35) - CLOSE, REF(HHV(HIGH, 35), 1) - HIGH); VSell7.Name = "VSell7";
            var VSell8 = IF(TYPE == 1, HHV(HIGH, 40) - CLOSE, REF(HHV(HIGH, 40), 1) - HIGH); VSell8.Name = "VSell8";
            var VSell9 = IF(TYPE == 1, HHV(HIGH, 45) - CLOSE, REF(HHV(HIGH, 45), 1) - HIGH); VSell9.Name = "VSell9";
            var VSell10 = IF(TYPE == 1, HHV(HIGH, 50) - CLOSE, REF(HHV(HIGH, 50), 1) - HIGH); VSell10.Name = "VSell10";
            var AvgSP1 = SMA(VSell1, LENGTH); AvgSP1.Name = "AvgSP1";
            var AvgSP2 = SMA(VSell2, LENGTH); AvgSP2.Name = "AvgSP2";
            var AvgSP3 = SMA(VSell3, LENGTH); AvgSP3.Name = "AvgSP3";
            var AvgSP4 = SMA(VSell4, LENGTH); AvgSP4.Name = "AvgSP4";
            var AvgSP5 = SMA(VSell5, LENGTH); AvgSP5.Name = "AvgSP5";
            var AvgSP6 = SMA(VSell6, LENGTH); AvgSP6.Name = "AvgSP6";
            var AvgSP7 = SMA(VSell7, LENGTH); AvgSP7.Name = "AvgSP7";
            var AvgSP8 = SMA(VSell8, LENGTH); AvgSP8.Name = "AvgSP8";
            var AvgSP9 = SMA(VSell9, LENGTH); AvgSP9.Name = "AvgSP9";
            var AvgSP10 = SMA(VSell10, LENGTH); AvgSP10.Name = "AvgSP10";
            var VarZS1 = IF(2 * AvgSP1 == 0, 1, 2 * AvgSP1); VarZS1.Name = "VarZS1";
            var VarZS2 = IF(2 * AvgSP2 == 0, 1, 2 * AvgSP2); VarZS2.Name = "VarZS2";
            var VarZS3 = IF(2 * AvgSP3 == 0, 1, 2 * AvgSP3); VarZS3.Name = "VarZS3";
            var VarZS4 = IF(2 * AvgSP4 == 0, 1, 2 * AvgSP4); VarZS4.Name = "VarZS4";
            var VarZS5 = IF(2 * AvgSP5 == 0, 1, 2 * AvgSP5); VarZS5.Name = "VarZS5";
            var VarZS6 = IF(2 * AvgSP6 == 0, 1, 2 * AvgSP6); VarZS6.Name = "VarZS6";
            var VarZS7 = IF(2 * AvgSP7 == 0, 1, 2 * AvgSP7); VarZS7.Name = "VarZS7";
            var VarZS8 = IF(2 * AvgSP8 == 0, 1, 2 * AvgSP8); VarZS8.Name = "VarZS8";
            var VarZS9 = IF(2 * AvgSP9 == 0, 1, 2 * AvgSP9); VarZS9.Name = "VarZS9";
            var VarZS10 = IF(2 * AvgSP10 == 0, 1, 2 * AvgSP10); VarZS10.Name = "VarZS10";
            var SellPCT1 = VSell1 / VarZS1 * 100; SellPCT1.Name = "SellPCT1";
            var SellPCT2 = VSell2 / VarZS2 * 100; SellPCT2.Name = "SellPCT2";
            var SellPCT3 = VSell3 / VarZS3 * 100; SellPCT3.Name = "SellPCT3";
            var SellPCT4 = VSell4 / VarZS4 * 100; SellPCT4.Name = "SellPCT4";
            var SellPCT5 = VSell5 / VarZS5 * 100; SellPCT5.Name = "SellPCT5";
            var SellPCT6 = VSell6 / VarZS6 * 100; SellPCT6.Name = "SellPCT6";
            var SellPCT7 = VSell7 / VarZS7 * 100; SellPCT7.Name = "SellPCT7";
            var SellPCT8 = VSell8 / VarZS8 * 100; SellPCT8.Name = "SellPCT8";
            var SellPCT9 = VSell9 / VarZS9 * 100; SellPCT9.Name = "SellPCT9";
            var SellPCT10 = VSell10 / VarZS10 * 100; SellPCT10.Name = "SellPCT10";
            // The >= and < split puts an unchanged close in Closeup, so the two flags never both
            // hold on a bar.
            var Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";
            //AA (type 1)
            var AA1 = IF(DALDARA == 1 & BuyPCT1 < SellPCT1 & Closeup, STOCK, IF(DALDARA == 2 & BuyPCT2 < SellPCT2 & Closeup, STOCK, IF(DALDARA == 3 & BuyPCT3 < SellPCT3 & Closeup, STOCK, IF(DALDARA == 4 & BuyPCT4 < SellPCT4 & Closeup, STOCK, IF(DALDARA == 5 & BuyPCT5 < SellPCT5 & Closeup, STOCK, IF(DALDARA == 6 & BuyPCT6 < SellPCT6 & Closeup, STOCK, IF(DALDARA == 7 & BuyPCT7 < SellPCT7 & Closeup, STOCK, IF(DALDARA == 8 & BuyPCT8 < SellPCT8 & Closeup, STOCK, IF(DALDARA == 9 & BuyPCT9 < SellPCT9 & Closeup, STOCK, IF(DALDARA == 10 & BuyPCT10 < SellPCT10 & Closeup, STOCK, Double.NaN))))))))));
            // AA1 above and AA2 to AA4 below each walk DALDARA 1 to 10 and use the pressure pair
            // of that lookback; DALDARA 3 compares BuyPCT3 and SellPCT3, built on 15 bars. Buy
            // below sell goes to AA1 on an up close and to AA2 on a down close, and buy at or
            // above sell goes to AA3 or AA4. The four conditions exclude each other, and for
            // DALDARA 0 or 11 to 13 all four stay NaN.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = IF(DALDARA == 1 & BuyPCT1 < SellPCT1 & CloseDn, STOCK, IF(DALDARA == 2 & BuyPCT2 < SellPCT2 & CloseDn, STOCK, IF(DALDARA == 3 & BuyPCT3 < SellPCT3 & CloseDn, STOCK, IF(DALDARA == 4 & BuyPCT4 < SellPCT4 & CloseDn, STOCK, IF(DALDARA == 5 & BuyPCT5 < SellPCT5 & CloseDn, STOCK, IF(DALDARA == 6 & BuyPCT6 < SellPCT6 & CloseDn, STOCK, IF(DALDARA == 7 & BuyPCT7 < SellPCT7 & CloseDn, STOCK, IF(DALDARA == 8 & BuyPCT8 < SellPCT8 & CloseDn, STOCK, IF(DALDARA == 9 & BuyPCT9 < SellPCT9 & CloseDn, STOCK, IF(DALDARA == 10 & BuyPCT10 < SellPCT10 & CloseDn, STOCK, Double.NaN))))))))));
            // Up-close series use a white brush and down-close series a solid brush in their own
            // colour, a pattern every group below repeats.
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3 = IF(DALDARA == 1 & BuyPCT1 >= SellPCT1 & Closeup, STOCK, IF(DALDARA == 2 & BuyPCT2 >= SellPCT2 & Closeup, STOCK, IF(DALDARA == 3 & BuyPCT3 >= SellPCT3 & Closeup, STOCK, IF(DALDARA == 4 & BuyPCT4 >= SellPCT4 & Closeup, STOCK, IF(DALDARA == 5 & BuyPCT5 >= SellPCT5 & Closeup, STOCK, IF(DALDARA == 6 & BuyPCT6 >= SellPCT6 & Closeup, STOCK, IF(DALDARA == 7 & BuyPCT7 >= SellPCT7 & Closeup, STOCK, IF(DALDARA == 8 & BuyPCT8 >= SellPCT8 & Closeup, STOCK, IF(DALDARA == 9 & BuyPCT9 >= SellPCT9 & Closeup, STOCK, IF(DALDARA == 10 & BuyPCT10 >= SellPCT10 & Closeup, STOCK, Double.NaN))))))))));
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & BuyPCT1 >= SellPCT1 & CloseDn, STOCK, IF(DALDARA == 2 & BuyPCT2 >= SellPCT2 & CloseDn, STOCK, IF(DALDARA == 3 & BuyPCT3 >= SellPCT3 & CloseDn, STOCK, IF(DALDARA == 4 & BuyPCT4 >= SellPCT4 & CloseDn, STOCK, IF(DALDARA == 5 & BuyPCT5 >= SellPCT5 & CloseDn, STOCK, IF(DALDARA == 6 & BuyPCT6 >= SellPCT6 & CloseDn, STOCK, IF(DALDARA == 7 & BuyPCT7 >= SellPCT7 & CloseDn, STOCK, IF(DALDARA == 8 & BuyPCT8 >= SellPCT8 & CloseDn, STOCK, IF(DALDARA == 9 & BuyPCT9 >= SellPCT9 & CloseDn, STOCK, IF(DALDARA == 10 & BuyPCT10 >= SellPCT10 & CloseDn, STOCK, Double.NaN))))))))));
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            //AA (type 2)
            var AA5 = IF(DALDARA == 11 & Sys1 == -1 & Closeup, STOCK, Double.NaN);
            // AA5 above and AA6 to AA10 split DALDARA 11 bars by Sys1's three states and by up or
            // down close, giving six series: DarkRed below the EMA gap, Blue at or above its top,
            // Gold inside it.
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = IF(DALDARA == 11 & Sys1 == -1 & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA7 = IF(DALDARA == 11 & Sys1 == 1 & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 11 & Sys1 == 1 & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA9 = IF(DALDARA == 11 & Sys1 == 0 & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 11 & Sys1 == 0 & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            //AA (type 3)
            var AA11 = IF(DALDARA == 12 & Sys2 == -1 & Closeup, STOCK, Double.NaN);
            // DALDARA 12 repeats the six-way split with Sys2, so the colours follow where the
            // close sits against the N2 band's 30% and 70% lines.
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA12 = IF(DALDARA == 12 & Sys2 == -1 & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA13 = IF(DALDARA == 12 & Sys2 == 1 & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 12 & Sys2 == 1 & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA15 = IF(DALDARA == 12 & Sys2 == 0 & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 12 & Sys2 == 0 & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            //AA (type 4)
            var AA17 = IF(DALDARA == 13 & Sys3 == -1 & Closeup, STOCK, Double.NaN);
            // DALDARA 13 does the same with Sys3 and the N1 band's zone lines; as in the groups
            // above, at most one of the six series holds STOCK on a bar.
            AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA18 = IF(DALDARA == 13 & Sys3 == -1 & CloseDn, STOCK, Double.NaN);
            AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA19 = IF(DALDARA == 13 & Sys3 == 1 & Closeup, STOCK, Double.NaN);
            AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA20 = IF(DALDARA == 13 & Sys3 == 1 & CloseDn, STOCK, Double.NaN);
            AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA21 = IF(DALDARA == 13 & Sys3 == 0 & Closeup, STOCK, Double.NaN);
            AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA22 = IF(DALDARA == 13 & Sys3 == 0 & CloseDn, STOCK, Double.NaN);
            AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            //Visibility
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false); SETTEXTVISIBLE(AA19, false); SETTEXTVISIBLE(AA20, false); SETTEXTVISIBLE(AA21, false); SETTEXTVISIBLE(AA22, false);

            // Only the drawn lines, fills and colour series are returned. MID, MIDb, the EMA
            // extremes, the Sys states and all pressure series feed the calculations but are left
            // out of the package. With one rule chosen, the AA series of the other rules stay NaN
            // throughout.
            return new FormulaPackage(new FormulaData[] {
HH, LL, HH2, LL2,
HH2b, LL2b, A3, A5, A7,
A3b, A5b, A7b,
FR6, FR5, FR4, FR7, FR8, FR9,
MA1, MA2, FR1, FR2,
AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22
            }, "");
        }        

//End Formula Body
		
		
        public override string LongName 
        { 
            // Name shown for this formula; Description below returns an empty string.
            get { return "Bands"; } 
        }
		
        public override string Description 
        { 
            get { return ""; } 
        }
    }
}
