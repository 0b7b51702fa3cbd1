/*
 * Builds an oscillator from the gaps between six short and six long Butterworth-filtered midpoint
 * lines, and plots it as four sign-and-direction regimes around zero. Run filters (OPEN + CLOSE) /
 * 2 with periods N1 to N12 and subtracts each long line from the short line of the same index. It
 * weights the six gaps 1 to 6, divides by 21 and smooths the result twice with MA period 2. That
 * result, OSC, is split by sign and slope and compared with its own N-period average and a 34-bar
 * band. Only the derived series, the band and the fills are returned, not the twelve lines.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Guppy_MMA_Butterworth_2_Pole : FormulaBase
    {
        public Double N;
        public Double N1;
        public Double N10;
        public Double N11;
        public Double N12;
        public Double N2;
        public Double N3;
        public Double N4;
        public Double N5;
        public Double N6;
        public Double N7;
        public Double N8;
        public Double N9;

        public HK_Guppy_MMA_Butterworth_2_Pole()
        {
            // Thirteen integer parameters are registered, each with 0 and 100 as its two bounding
            // numbers and a default between them. N is the period of the OSC average, and N1 to
            // N12 are the filter periods.
            AddParam("N", "2", "0", "100", "", FormulaParamType.Integer);
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("N10", "45", "0", "100", "", FormulaParamType.Integer);
            AddParam("N11", "50", "0", "100", "", FormulaParamType.Integer);
            AddParam("N12", "60", "0", "100", "", FormulaParamType.Integer);
            AddParam("N2", "5", "0", "100", "", FormulaParamType.Integer);
            AddParam("N3", "8", "0", "100", "", FormulaParamType.Integer);
            AddParam("N4", "10", "0", "100", "", FormulaParamType.Integer);
            AddParam("N5", "12", "0", "100", "", FormulaParamType.Integer);
            AddParam("N6", "15", "0", "100", "", FormulaParamType.Integer);
            AddParam("N7", "30", "0", "100", "", FormulaParamType.Integer);
            AddParam("N8", "35", "0", "100", "", FormulaParamType.Integer);
            AddParam("N9", "40", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Cyan_Ball_6 to Cyan_Ball_11 carry the labels A1 to A6 and are filtered with N1 to
            // N6; Blue_Ball_1 to Blue_Ball_6 are B1 to B6, filtered with N7 to N12.
            FormulaData Cyan_Ball_6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
            Cyan_Ball_6.Name = "A1";
            Cyan_Ball_6.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
            Cyan_Ball_7.Name = "A2";
            Cyan_Ball_7.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3);
            Cyan_Ball_8.Name = "A3";
            Cyan_Ball_8.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4);
            Cyan_Ball_9.Name = "A4";
            Cyan_Ball_9.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N5);
            Cyan_Ball_10.Name = "A5";
            Cyan_Ball_10.SetAttrs("width2,ColorCyan");
            FormulaData Cyan_Ball_11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N6);
            Cyan_Ball_11.Name = "A6";
            Cyan_Ball_11.SetAttrs("width2,ColorCyan");
            FormulaData Blue_Ball_1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N7);
            Blue_Ball_1.Name = "B1";
            Blue_Ball_1.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N8);
            Blue_Ball_2.Name = "B2";
            Blue_Ball_2.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N9);
            Blue_Ball_3.Name = "B3";
            Blue_Ball_3.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N10);
            Blue_Ball_4.Name = "B4";
            Blue_Ball_4.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N11);
            Blue_Ball_5.Name = "B5";
            Blue_Ball_5.SetAttrs("width2,ColorBlue");
            FormulaData Blue_Ball_6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N12);
            Blue_Ball_6.Name = "B6";
            Blue_Ball_6.SetAttrs("width2,ColorBlue");
            // Each OS value is a short line minus the long line of the same index. For example, A1
            // = 11.2 and B1 = 10.9 give OS1 = 0.3, which is positive while the short line sits
            // above the long one.
            FormulaData Str1_OS1 = Cyan_Ball_6 - Blue_Ball_1;
            Str1_OS1.Name = "OS1";
            FormulaData Str1_OS2 = Cyan_Ball_7 - Blue_Ball_2;
            Str1_OS2.Name = "OS2";
            FormulaData Str1_OS3 = Cyan_Ball_8 - Blue_Ball_3;
            Str1_OS3.Name = "OS3";
            FormulaData Str1_OS4 = Cyan_Ball_9 - Blue_Ball_4;
            Str1_OS4.Name = "OS4";
            Str1_OS4 = Cyan_Ball_9 - Blue_Ball_4;
            Str1_OS4.Name = "OS4";
            FormulaData Str1_OS5 = Cyan_Ball_10 - Blue_Ball_5;
            Str1_OS5.Name = "OS5";
            FormulaData Str1_OS6 = Cyan_Ball_11 - Blue_Ball_6;
            Str1_OS6.Name = "OS6";
            // The weights 1 + 2 + ... + 6 sum to 21, so this is a weighted mean that leans toward
            // the later pairs. If every OS equals 2, the sum is 42 and 42 / 21 = 2. The mean is
            // then passed through MA with period 2 twice.
            FormulaData OSC = MA(MA((Str1_OS1 + Str1_OS2 * 2 + Str1_OS3 * 3 + Str1_OS4 * 4 + Str1_OS5 * 5 + Str1_OS6 * 6) / 21, 2), 2);
            OSC.Name = "OST";
            // Con1 and Con2 split every bar by sign, with zero counted as Con1. Con3 and Con4
            // compare OSC with its previous bar using strict tests, so both are false where OSC is
            // unchanged.
            FormulaData Con1 = OSC >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = OSC < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = OSC > REF(OSC, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OSC < REF(OSC, 1);
            Con4.Name = "Con4";
            // Since Con1 and Con2 exclude each other, as do Con3 and Con4, at most one of these
            // four series is nonzero on a bar, and all are 0 where OSC is flat. For example, OSC =
            // 0.4 after 0.3 sets BullRise to 0.4 and the other three to 0.
            FormulaData OSC_BULLRISE = IF((Con1 & Con3), OSC, 0);
            OSC_BULLRISE.Name = "BullRise";
            OSC_BULLRISE.SetAttrs("Width2,ColorLime");
            FormulaData OSC_BULLFALL = IF((Con1 & Con4), OSC, 0);
            OSC_BULLFALL.Name = "BullFall";
            OSC_BULLFALL.SetAttrs("Width2,ColorGreen");
            FormulaData OSC_BEARFALL = IF((Con2 & Con4), OSC, 0);
            OSC_BEARFALL.Name = "BearFall";
            OSC_BEARFALL.SetAttrs("Width2,ColorRed");
            FormulaData OSC_BEARRISE = IF((Con2 & Con3), OSC, 0);
            OSC_BEARRISE.Name = "BearRise";
            OSC_BEARRISE.SetAttrs("Width2,ColorDarkRed");
            FormulaData OSTAvg = MA(OSC, N);
            OSTAvg.Name = "OSTAvg";
            OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData OSCZEROLINE = 0;
            OSCZEROLINE.Name = "ZeroLine";
            OSCZEROLINE.SetAttrs("ColorBlack");
            // The band is the 34-bar MA of OSC plus or minus 1.3185 times its 34-bar STD. For
            // example, a mean of 0.5 and a STD of 0.2 give 0.7637 and 0.2363.
            FormulaData OSCUPPERZONE = MA(OSC, 34) + 1.3185 * STD(OSC, 34);
            OSCUPPERZONE.Name = "UpperZone";
            OSCUPPERZONE.SetAttrs("width2,colorBlack");
            FormulaData OSCLOWZONE = MA(OSC, 34) - 1.3185 * STD(OSC, 34);
            OSCLOWZONE.Name = "LowerZone";
            OSCLOWZONE.SetAttrs("width2,colorBlack");
            // The constant condition 1 shades each regime series down to zero on every bar.
            // Because the inactive regimes are 0 on that bar, only the active regime's region has
            // any height.
            FormulaData Fill_1 = FILLRGN(1, OSC_BULLRISE, 0);
            Fill_1.SetAttrs("Brush#4500FFFF");
            FormulaData Fill_2 = FILLRGN(1, OSC_BULLFALL, 0);
            Fill_2.SetAttrs("Brush#9500FFFF");
            FormulaData Fill_Copy_2 = FILLRGN(1, OSC_BEARRISE, 0);
            Fill_Copy_2.SetAttrs("Brush#45FF00FF");
            FormulaData Fill_Copy_3 = FILLRGN(1, OSC_BEARFALL, 0);
            Fill_Copy_3.SetAttrs("Brush#95FF00FF");
            // These two regions shade between OSC and OSTAvg with strict, opposite conditions, so
            // where the two are equal neither is drawn.
            FormulaData Fill_3 = FILLRGN((OSC > OSTAvg), OSC, OSTAvg);
            Fill_3.SetAttrs("Brush#FF0000FF");
            FormulaData Fill_Copy = FILLRGN((OSC < OSTAvg), OSC, OSTAvg);
            Fill_Copy.SetAttrs("Brush#FFFF0000");

            // OSC itself is not in the package; it shows only through the four regime series and
            // the fills built from it.
            return new FormulaPackage(new[] {OSC_BULLRISE, OSC_BULLFALL, OSC_BEARFALL, OSC_BEARRISE, OSTAvg, OSCZEROLINE, OSCUPPERZONE, OSCLOWZONE, Fill_1, Fill_2, Fill_Copy_2, Fill_Copy_3, Fill_3, Fill_Copy}, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}
