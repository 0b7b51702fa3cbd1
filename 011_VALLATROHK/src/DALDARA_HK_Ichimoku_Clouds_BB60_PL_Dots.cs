/*
 * Builds a price-chart overlay from the bars of one data provider. It draws a band around a lagged
 * typical-price average, the Ichimoku lines and clouds, and a pair of short pivot lines with fills
 * between them. It also colours the bars in a way chosen by the DALDARA parameter. Run reads the
 * public fields, whose names match the parameters registered in the constructor. Each series is
 * built from earlier ones, named, styled and hidden from the text readout. All drawn series then
 * go back together in one FormulaPackage.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Ichimoku_Clouds_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// The periods and multipliers are held as doubles even though most of them act as bar
        /// counts in HHV, LLV, MA, STDP and REF.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Run compares DALDARA with 1, 2 and 3 using ==, so a fractional value such as 1.5 matches
        /// no scheme and no bars are coloured.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_Ichimoku_Clouds_BB60_PL_Dots()
        {
            // Parameter bounds are passed as strings in the order default, minimum, maximum. DALDARA
            // runs from 0 to 3, and each value selects one colouring scheme in Run.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Double);
            // Run tests only for 0: zero replaces every Chikou value with NaN, and any other value
            // draws the line.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.Double);
            // P1 scales the inner band and P2 the outer band, both as multiples of the same
            // standard deviation.
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is assigned before any price series such as H, L or C is read, since every
            // expression below is built from this provider's bars.
            DataProvider = DP;

            // The typical price (H+L+C)/3 is averaged over BBN bars and then shifted back one bar.
            // With BBN 60, the value at a bar covers the 60 bars ending one bar before it.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Only MID is lagged here; the population standard deviation of the close is taken up
            // to the current bar. With MID 100, STDP 2 and P1 1, HL is 102 and LL is 98; with P2
            // 2, HL2 and LL2 come out at 104 and 96.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            var LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // period. A 9-bar high of 110 and low of 90 gives 100.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // The negative offset reads the close KIJUNPERIOD bars ahead, so each close is drawn
            // that many bars to the left.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK bound the Tenkan/Kijun pair whichever of the two is higher. The cloud
            // fills and DALDARA 1 and DALDARA 3 depend on them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // BLTK and BRTK use >= and < on the same pair, so at any bar with both values present
            // exactly one of them is true, and a tie counts as BLTK.
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // REF with a positive offset looks back, so the span at each bar is the Tenkan/Kijun
            // midpoint from KIJUNPERIOD bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Senkou B uses a window twice the Kijun period (52 bars with the default 26) and the
            // same shift back as Senkou A.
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

            // RgLTK is filled only when both Tenkan and Kijun sit above the whole cloud, and RgSTK
            // only when both sit below it.
            var RgLTK = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            RgLTK.SetAttrs("Brush#307FFF00");

            var RgSTK = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            RgSTK.SetAttrs("Brush#30F4A460");

            // The cloud takes one fill when Senkou A is higher and the other when Senkou B is
            // higher; on bars where the spans are equal neither condition holds and nothing is
            // filled.
            var RgBTK = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            RgBTK.SetAttrs("Brush#300000FF");

            var RsBTK = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            RsBTK.SetAttrs("Brush#30FF0000");

            // The Tenkan/Kijun gap is filled the same way, with equal values giving no fill.
            var RgBKS = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            RgBKS.SetAttrs("Brush#3500FFFF");

            var RsBKS = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            RsBKS.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Dd is a 3-bar typical-price average lagged one bar, and Dd1 is Dd one bar earlier.
            // PLmx and PLmn bound the zone between them for DALDARA 2.
            var Dd = REF(MA((H + L + C) / 3, 3), 1);
            Dd.Name = "DD";
            Dd.SetAttrs("Width2,ColorDarkGreen");

            // Dd1 shifts Dd back one more bar, so the two lines are the same average seen one bar
            // apart, and their gap shows its slope.
            var Dd1 = REF(Dd, 1);
            Dd1.Name = "DD1";
            Dd1.SetAttrs("Width2,ColorDarkGreen");

            // Wd is drawn only; no condition or fill below reads it.
            var Wd = REF(MA((H + L + C) / 3, 15), 1);
            Wd.Name = "WD";
            Wd.SetAttrs("Width3,ColorRed");

            var PLmx = MAX(Dd, Dd1);
            PLmx.Name = "PLmx";

            var PLmn = MIN(Dd, Dd1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(Dd, false);
            SETTEXTVISIBLE(Dd1, false);
            SETTEXTVISIBLE(Wd, false);

            // The gap between Dd and Dd1 takes one fill while the short average is rising and the
            // other while it is falling.
            var RgMB = FILLRGN(Dd > Dd1, Dd, Dd1);
            RgMB.SetAttrs("Brush#5000FF00");

            var RsMB = FILLRGN(Dd < Dd1, Dd, Dd1);
            RsMB.SetAttrs("Brush#80008000");

            // Closeup uses >=, so an unchanged close counts as up; CloseDn is the strict
            // complement.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // With DALDARA 1 the bars are coloured against the Tenkan/Kijun pair. When Tenkan is below
            // Kijun (BRTK), a close under MxTK is red and at or above it is blue. When Tenkan is
            // at or above Kijun (BLTK), a close at or above MnTK is blue and under it is red. Each
            // of the four zone cases is split by Closeup/CloseDn, so exactly one of AA1 to AA8 is
            // set per bar.
            var AA1 = IF(DALDARA == 1 & CLOSE < MxTK & BRTK & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            // In every pair below, the up-close series has a white brush (hollow body) and the
            // down-close series is filled with its own line colour.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA2 = IF(DALDARA == 1 & CLOSE < MxTK & BRTK & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA3 = IF(DALDARA == 1 & CLOSE >= MnTK & BLTK & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA4 = IF(DALDARA == 1 & CLOSE >= MnTK & BLTK & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA5 = IF(DALDARA == 1 & CLOSE >= MxTK & BRTK & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("Width2,MONOSTOCK,BRUSHWhite,ColorBlue");

            var AA6 = IF(DALDARA == 1 & CLOSE >= MxTK & BRTK & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("Width2,MONOSTOCK,BRUSHBlue,ColorBlue");

            var AA7 = IF(DALDARA == 1 & CLOSE < MnTK & BLTK & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("Width2,MONOSTOCK,BRUSHWhite,ColorRed");

            var AA8 = IF(DALDARA == 1 & CLOSE < MnTK & BLTK & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("Width2,MONOSTOCK,BRUSHRed,ColorRed");

            // DALDARA 2 compares the close with the band between the two pivot lines. Below PLmn is
            // red, at or above PLmx is blue, and between them (or on PLmn) is gold.
            var AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Take Dd at 101 and Dd1 at 99, which makes PLmn 99 and PLmx 101. An up close at 100
            // lands here and draws a hollow gold bar.
            var AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 3 uses the same three zones as DALDARA 2, but bounded by MnTK and MxTK instead of
            // the pivot lines. With DALDARA 0 none of AA1 to AA20 is set, so no coloured bars are
            // drawn.
            var AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Take Tenkan at 105 and Kijun at 100, which makes MnTK 100 and MxTK 105. A down close
            // at 102 falls in AA20 as a solid gold bar, while a close of 105 would go to AA17 or
            // AA18.
            var AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The twenty coloured-bar series are hidden from the text readout like the lines
            // above.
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

            // Helper series such as MnTK, MxSAB, PLmn and Closeup are used only inside conditions
            // and fills and are not returned, so they are never drawn.
            return new FormulaPackage(new FormulaData[]
            {
                MID, HL, LL, HL2, LL2,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                RgLTK, RgSTK, RgBTK, RsBTK, RgBKS, RsBKS,
                Dd, Dd1, Wd, RgMB, RsMB,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
                AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20
            }, "");
        }

        public override string LongName
        {
            // The short display name is a fixed string and does not depend on any parameter.
            get { return "Clouds"; }
        }

        public override string Description
        {
            // The fixed help text describes the Ichimoku method in general; it says nothing about
            // the band, the pivot lines or the DALDARA schemes.
            get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; }
        }
    }
}
