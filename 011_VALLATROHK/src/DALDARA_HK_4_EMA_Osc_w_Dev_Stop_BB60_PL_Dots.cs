/*
 * Builds a price-chart overlay from a single run over the bar data. It draws volatility bands
 * around a lagged typical-price average, a ladder of seven stop levels with shaded zones between
 * them, and short and medium lagged averages with a shaded crossover. It also recolours the bars.
 * A weighted oscillator built from four EMAs of a chosen price decides which side of price the
 * stop ladder takes. The DALDARA parameter picks one of three trend tests for colouring the bars.
 * Run stores the IDataProvider in DataProvider before reading any series, and returns every
 * plotted series in one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{ 
    [UserCategory("HK")]
		public class DALDARA_HK_4_EMA_Osc_w_Dev_Stop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// The fields carry the AddParam names apart from case. Run reads TYPE1 and DALDARA as
        /// selectors and CHIKOU_PLT as a 0/1 switch.
        /// </summary>
        public double N1, N2, N3, N4, ON1, TYPE1, BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        public DALDARA_HK_4_EMA_Osc_w_Dev_Stop_BB60_PL_Dots()
        {
            AddParam("N1", "18", "2", "200", "");
            AddParam("N2", "50", "4", "400", "");
            AddParam("N3", "100", "6", "600", "");
            AddParam("N4", "200", "8", "800", "");
            AddParam("ON1", "5", "3", "100", "");
            AddParam("Type1", "5", "1", "8", "");
            AddParam("BBN", "60", "10", "100", "");
            // Pz1 and Pz2 take fractional strings such as ".8", so the band widths need not be
            // whole numbers.
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "1", "0", "3", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // REF(..., 1) takes the average one bar back, so a bar's own typical price never moves
            // its centre line.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The deviation of closes is not lagged like MID. For example, MID 50, deviation 2,
            // PZ1 1 and PZ2 2 give HL 52, LL 48, HL2 54 and LL2 46.
            var HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack"); 
            var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Codes 1 to 7 pick a single price or a midpoint. Any other TYPE1 falls through to the
            // four-price average. With the default 5, open 10 and close 12 give Price 11.
            var Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW,
                IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2,
                IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = "Price";
            // The three differences compare adjacent EMA pairs. With the defaults they are 18-50,
            // 50-100 and 100-200.
            var OS1 = EMA(Price, N1) - EMA(Price, N2);
            OS1.Name = "OS1";
            var OS2 = EMA(Price, N2) - EMA(Price, N3);
            OS2.Name = "OS2";
            var OS3 = EMA(Price, N3) - EMA(Price, N4);
            OS3.Name = "OS3";
            // The slower pairs weigh more: OS1 6, OS2 3 and OS3 1 give (6+6+3)/6 = 2.5. That value
            // is then smoothed twice by two-bar EMAs.
            var Data1 = EMA(EMA((OS1 + OS2 * 2 + OS3 * 3) / 6, 2), 2);
            Data1.Name = "Data1";
            // Data2 trails Data1 by ON1 bars of smoothing, and mode 1 of the bar colouring
            // compares the two.
            var Data2 = EMA(Data1, ON1);
            Data2.Name = "Data2"; Data2.SetAttrs("width2,ColorBlue");
            //Devstops Below
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            // AVTR and sd both use the two-bar range, the highest high minus the lowest low of
            // this bar and the previous one, over 20 bars.
            var sd = STD(HHV(H, 2) - LLV(L, 2), 20);
            sd.Name = "SD";
            // Each long level is the highest, over 20 bars, of the high minus AVTR plus or minus a
            // multiple of sd. Each short level is the lowest of the low plus the matching offset.
            // With high 100, AVTR 4 and sd 1, one bar gives candidates of 93 for BLV7, 96 for BLV4
            // and 99 for BLV1. Level 1 sits nearest price and level 7 farthest.
            var BLV7 = HHV(H - AVTR - 3 * sd, 20);
            BLV7.Name = "BLV7"; 
            var BrV7 = LLV(L + AVTR + 3 * sd, 20);
            BrV7.Name = "BrV7"; 
            var BLV6 = HHV(H - AVTR - 2 * sd, 20);
            BLV6.Name = "BLV6"; 
            var BrV6 = LLV(L + AVTR + 2 * sd, 20);
            BrV6.Name = "BrV6";
            var BLV5 = HHV(H - AVTR - sd, 20);
            BLV5.Name = "BLV5"; 
            var BrV5 = LLV(L + AVTR + sd, 20);
            BrV5.Name = "BrV5";
            var BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4"; 
            var BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";
            var BLV3 = HHV(H - AVTR + sd, 20);
            BLV3.Name = "BLV3"; 
            var BrV3 = LLV(L + AVTR - sd, 20);
            BrV3.Name = "BrV3";
            var BLV2 = HHV(H - AVTR + 2 * sd, 20);
            BLV2.Name = "BLV2"; 
            var BrV2 = LLV(L + AVTR - 2 * sd, 20); BrV2.Name = "BrV2";
            var BLV1 = HHV(H - AVTR + 3 * sd, 20);
            BLV1.Name = "BLV1"; 
            var BrV1 = LLV(L + AVTR - 3 * sd, 20);
            BrV1.Name = "BrV1";

            // A Data1 of exactly zero counts as long, so the ladder then takes the BLV levels.
            var Val7 = IF(Data1 >= 0, BLV7, BrV7);
            Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            var Val6 = IF(Data1 >= 0, BLV6, BrV6);
            Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Data1 >= 0, BLV5, BrV5);
            Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Data1 >= 0, BLV4, BrV4);
            Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            var Val3 = IF(Data1 >= 0, BLV3, BrV3);
            Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Data1 >= 0, BLV2, BrV2);
            Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            var Val1 = IF(Data1 >= 0, BLV1, BrV1);
            Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");

            // Passing 1 as the condition fills every bar, unlike Fillgreen and FillRed below. The
            // six fills cover the gaps between neighbouring levels, from Val1 out to Val7.
            var Fill1 = FILLRGN(1, Val1, Val2);
            Fill1.SetAttrs("Brush#45FFD700");
            var Fill2 = FILLRGN(1, Val2, Val3);
            Fill2.SetAttrs("Brush#55ADFF2F");
            var Fill3 = FILLRGN(1, Val3, Val4);
            Fill3.SetAttrs("Brush#35008000");
            var Fill4 = FILLRGN(1, Val4, Val5);
            Fill4.SetAttrs("Brush#30FF0000");
            var Fill5 = FILLRGN(1, Val5, Val6);
            Fill5.SetAttrs("Brush#2000FFFF");
            var Fill6 = FILLRGN(1, Val6, Val7);
            Fill6.SetAttrs("Brush#30D3D3D3");

            // DD is a three-bar typical-price average lagged one bar, and DD1 lags it one more
            // bar. WD uses the same lag over 15 bars.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the pair regardless of direction, so mode 2 can test a close
            // against the span between DD and DD1.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Only one of the two conditions holds on a bar where DD and DD1 differ. When they are
            // equal, neither region is filled.
            var Fillgreen = FILLRGN(DD > DD1, DD, DD1);
            Fillgreen.SetAttrs("Brush#5000FF00");
            var FillRed = FILLRGN(DD < DD1, DD, DD1);
            FillRed.SetAttrs("Brush#80008000");
            //IchiMoku Below
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are midpoints of the highest high and lowest low over their own
            // periods, 9 and 26 bars with the defaults.
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            //Not Used
            var Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // The smaller and larger of Tenkan and Kijun bound the gold zone in mode 3.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // A positive REF count makes both Senkou lines show values from KIJUNPERIOD bars
            // earlier. SenkouB's range spans twice that period, 52 bars with the default 26.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // An unchanged close counts as up, so each bar with a previous close is either Closeup
            // or CloseDn, never both.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Each DALDARA mode splits bars by the trend test and by Closeup/CloseDn, so for a valid
            // mode every bar with data lands in exactly one AA series of that mode. When DALDARA is 0
            // every series is NaN and the bars are not recoloured.
            var AA1 = IF(DALDARA == 1 & Data1 < Data2 & Closeup, STOCK, Double.NaN);
			AA1.Name = "AA1";
			// Up-close bars get a white brush and down-close bars a brush in their outline colour,
			// so within each colour the fill separates up closes from down closes.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF(DALDARA == 1 & Data1 < Data2 & CloseDn, STOCK, Double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF(DALDARA == 1 & Data1 >= Data2 & Closeup, STOCK, Double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Data1 >= Data2 & CloseDn, STOCK, Double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // With DD 10 and DD1 11, PLmn is 10 and PLmx is 11. A close of 9.5 is red, 11 is blue,
            // and 10.5 is gold.
            var AA5 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The lower bound here is inclusive and the upper strict, while AA5-AA8 use < PLmn
            // and >= PLmx. A close exactly on PLmn, below PLmx, is gold in mode 2.
            var AA9 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 repeats mode 2's split, using MnTK and MxTK in place of PLmn and PLmx.
            var AA11 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on MnTK, below MxTK, is gold in mode 3.
            var AA15 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
            
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(Val1, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val7, false);
            
            // The stop levels are listed from Val7 to Val1, outermost to innermost, followed by
            // their fills in the order of the levels they join.
            return new FormulaPackage(new[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Fill1, Fill2, Fill3, Fill4, Fill5, Fill6, DD, DD1, WD, Fillgreen, FillRed, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
        }

        /// <summary>
        /// The name is a fixed string that stays the same whatever the parameters are. Description
        /// returns an empty string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "bands";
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
