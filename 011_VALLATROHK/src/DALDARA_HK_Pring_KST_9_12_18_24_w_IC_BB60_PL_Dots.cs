/*
 * Draws a price overlay from one data provider: bands around a lagged typical-price average,
 * Tenkan/Kijun/Senkou lines with translucent fills, short lagged averages with fills, and per-bar
 * candle colouring. Run derives every series in one pass from DP, and the colour series read
 * values built earlier (the KST flags, PLmn/PLmx, MnTK/MxTK). The DALDARA value decides which of
 * three colour groups can be non-NaN, so only one group paints the candles. LongName and
 * Description return fixed text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_9_12_18_24_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Public parameter fields, one per AddParam call in the constructor, each named after its
        /// parameter in upper case.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        /// <summary>
        /// Registers the eleven parameters. Each call gives a name and then a default that lies
        /// between the next two values (for Pz1, 1 lies between .8 and 3), and marks the parameter
        /// local.
        /// </summary>
        public DALDARA_HK_Pring_KST_9_12_18_24_w_IC_BB60_PL_Dots()
            : base()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.LocalParam);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.LocalParam);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.LocalParam);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.LocalParam);
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.LocalParam);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.LocalParam);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.LocalParam);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.LocalParam);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.LocalParam);
            // Chikou_Plt acts as a switch: only 0 hides the Chikou line, and any other value draws
            // it, because Run tests CHIKOU_PLT == 0.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.LocalParam);
            // DALDARA picks the colouring mode: 1 uses the KST state, 2 uses the short-average range,
            // 3 uses the Tenkan/Kijun range, and 0 turns colouring off.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.LocalParam);
        }
        /// <summary>
        /// Builds every series from scratch on each call. Nothing is kept between calls except the
        /// DataProvider that is set next.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series is touched, so H, L, C and CLOSE below read this
            // provider's bars.
            DataProvider = DP;

            // Middle line: the BBN-bar average of (H+L+C)/3, taken from the previous bar by
            // REF(...,1), so the current bar never enters its own centre.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Width uses the population standard deviation of closes over BBN bars on the current,
            // unshifted bar; e.g. MID 100, STDP 2 and PZ1 1 give HL 102 and LL 98.
            var HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // The outer pair uses PZ2 instead; with the same numbers and PZ2 of 2 they sit at 104
            // and 96.
            var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Hides the value labels of these lines while the lines themselves stay in the
            // returned package.
            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // own period; e.g. a high of 110 and a low of 90 give 100.
            var Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When enabled, Chikou is the close shifted by KIJUNPERIOD bars in the opposite
            // direction to the positive REF offsets used elsewhere. When disabled, every bar is
            // NaN, so nothing draws.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the range between Tenkan and Kijun, and mode 3 colouring tests
            // the close against them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Both Senkou lines take their value from KIJUNPERIOD bars back, so each bar shows a
            // midpoint computed that many bars earlier. SenkouB uses a range twice as long as
            // Kijun's.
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
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // Each fill shades between its two series only on bars where its condition holds.
            // These two fire when the whole Tenkan/Kijun pair lies strictly above or strictly
            // below the whole cloud, so an overlap gets neither.
            var FillTKAboveCloud = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FillTKAboveCloud.SetAttrs("Brush#307FFF00");
            var FillTKBelowCloud = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FillTKBelowCloud.SetAttrs("Brush#30F4A460");
            var FillCloudBull = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillCloudBull.SetAttrs("Brush#300000FF");
            // The bull and bear fills take the same pair in the same order and differ only in the
            // condition, so bars with equal values get no fill; the Tenkan/Kijun pair below works
            // the same way.
            var FillCloudBear = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillCloudBear.SetAttrs("Brush#30FF0000");
            var FillTKBull = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FillTKBull.SetAttrs("Brush#3500FFFF");
            var FillTKBear = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FillTKBear.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar average of typical price from the previous bar, and DD1 is DD one
            // bar further back, so together they hold the last two values of the short average.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same construction over 15 bars and is drawn only as a line.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn put DD and DD1 in order and give the band that mode 2 tests the close
            // against. When DD equals DD1 the band has zero width.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 in one of two colours, depending on whether the short
            // average rose or fell. A flat step gets no fill.
            var FillDDUp = FILLRGN(DD > DD1, DD, DD1);
            FillDDUp.SetAttrs("Brush#5000FF00");
            var FillDDDown = FILLRGN(DD < DD1, DD, DD1);
            FillDDDown.SetAttrs("Brush#80008000");

            //KST
            var Roc9 = EMA(ROR(C, 9), 6);
            // Each rate of change over 9, 12, 18 or 24 bars is smoothed by an EMA of 6 bars (9
            // bars for the longest) before weighting.
            var Roc12 = EMA(ROR(C, 12), 6);
            var Roc18 = EMA(ROR(C, 18), 6);
            var Roc24 = EMA(ROR(C, 24), 9);
            // The weights 1 to 4 sum to 10, so the result is a weighted mean; e.g. smoothed values
            // 2, 1, 0 and -1 give (2+2+0-4)/10 = 0, which Con1 counts as non-negative.
            var KST = (Roc9 * 1 + Roc12 * 2 + Roc18 * 3 + Roc24 * 4) / 10;
            KST.Name = "KST";
            var Con1 = KST >= 0; Con1.Name = "Con1";
            var Con2 = KST < 0; Con2.Name = "Con2";
            // Con3 and Con4 compare KST with its previous value. An unchanged KST meets neither,
            // so none of the four flags is 1 and mode 1 leaves that bar uncoloured.
            var Con3 = KST > REF(KST, 1); Con3.Name = "Con3";
            var Con4 = KST < REF(KST, 1); Con4.Name = "Con4";
            // Each flag pairs a sign (Con1 or Con2, which are complementary) with a direction,
            // giving four states of which at most one is 1 on any bar.
            var BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs(" Width2,ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs(" Width2,ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs(" Width2,ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs(" Width2,ColorDarkRed");

            // Closeup and CloseDn are complementary, so an unchanged close counts as Closeup and
            // gets the outlined body.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Each colour series is NaN except where its DALDARA mode and condition hold. An DALDARA of 0
            // therefore leaves every bar uncoloured. Closeup bars use a white body with a coloured
            // outline, and CloseDn bars use a filled body.
            var AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            // A group is selected only by exact equality with 1, 2 or 3, so a value such as 1.5
            // colours no bar.
            var AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            var AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            var AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 2 compares the close with the range between DD and the DD one bar earlier.
            // Below the lower one is red, at or above the upper one is blue, and between them (or
            // on PLmn) is gold.
            var AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // E.g. DD 101 and DD1 99 give PLmn 99 and PLmx 101: a close of 98 lands in AA9/AA10,
            // 100 in AA13/AA14 and 101 in AA11/AA12. Where the averages exist, the three price
            // tests and the up/down split put each bar in exactly one of the six series.
            var AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 repeats the red, blue and gold scheme over the Tenkan-Kijun range; e.g.
            // Tenkan 105 and Kijun 100 give MnTK 100 and MxTK 105, so a close of 102 is gold and
            // 105 is blue.
            var AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the labels of all twenty colour series, as for the lines above.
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            // Returns the lines, the fills and the twenty colour series in one package. KST, its
            // flags, PLmx/PLmn and MnTK/MxTK are not included, so they only feed the conditions
            // above.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillTKAboveCloud, FillTKBelowCloud, FillCloudBull, FillCloudBear, FillTKBull, FillTKBear, DD, DD1, WD, FillDDUp, FillDDDown, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }

        /// <summary>
        /// The display name is fixed text and does not depend on the parameters.
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"Bands";
            }
        }

        /// <summary>
        /// Fixed text with \n line breaks: a Price definition chosen by Type1 from 1 to 8, where
        /// any other value falls through to the four-price average, followed by a list of parameter
        /// triples.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
