/*
 * Computes a weighted bond-spread index from six symbols' closes and plots it with a 34-bar
 * standard-deviation envelope, two shifted and scaled EMAs with crossover fills, and a PER-bar
 * Donchian-style high/low channel shaded at Fibonacci fractions. All series are derived in one
 * pass from Idx, which is derived from the five spreads. DataProvider is assigned first so that
 * the series calls have data.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bond_Spread_Index_ETFs_w_Donchain_Fib_Channels : FormulaBase
    {
        public double N1;
        public double N2;
        public double PCT1;
        public double PCT2;
        public double PER;
        public double RB1;
        public double RB2;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
        public string SYM5 = "";
        public string SYM6 = "";

        public HK_Bond_Spread_Index_ETFs_w_Donchain_Fib_Channels()
        {
            AddParam("N1", "10", "2", "500");
            AddParam("N2", "10", "4", "600");
            AddParam("Pct1", "1", ".8", "1.2");
            AddParam("Pct2", "1", ".8", "1.2");
            AddParam("Per", "65", "0", "300");
            AddParam("RB1", "0", "-10", "10");
            AddParam("RB2", "2", "-10", "10");
            AddParam("Sym1", "HYG", "", "", "", FormulaParamType.String);
            AddParam("Sym2", "SHY", "", "", "", FormulaParamType.String);
            AddParam("Sym3", "IEI", "", "", "", FormulaParamType.String);
            AddParam("Sym4", "IEF", "", "", "", FormulaParamType.String);
            AddParam("Sym5", "TLH", "", "", "", FormulaParamType.String);
            AddParam("Sym6", "TLT", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // SYM1 is the minuend of every spread below, so it drives all five of them.
            var DAHYG = FML(SYM1, "C");
            DAHYG.Name = "DAHYG";
            var DASHY = FML(SYM2, "C");
            DASHY.Name = "DASHY";
            var DAIEI = FML(SYM3, "C");
            DAIEI.Name = "DAIEI";
            var DAIEF = FML(SYM4, "C");
            DAIEF.Name = "DAIEF";
            var DATLH = FML(SYM5, "C");
            DATLH.Name = "DATLH";
            var DATLT = FML(SYM6, "C");
            DATLT.Name = "DATLT";
            var Sp1 = DAHYG - DASHY;
            Sp1.Name = "SP1";
            var Sp2 = DAHYG - DAIEI;
            Sp2.Name = "SP2";
            var Sp3 = DAHYG - DAIEF;
            Sp3.Name = "SP3";
            var Sp4 = DAHYG - DATLH;
            Sp4.Name = "SP4";
            var Sp5 = DAHYG - DATLT;
            Sp5.Name = "SP5";
            // Dividing by 15, the sum of the weights 1 to 5, makes this a weighted average, so
            // equal spreads pass through unchanged before the 2-bar EMA.
            var Idx = EMA((Sp1 + 2 * Sp2 + 3 * Sp3 + 4 * Sp4 + 5 * Sp5) / 15, 2);
            Idx.Name = "IDX";
            Idx.SetAttrs("Width2,ColorBlack");
            var UpperZone = (MA(Idx, 34) + 1.3185 * STD(Idx, 34));
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("width2,colorViolet");
            var LowerZone = (MA(Idx, 34) - 1.3185 * STD(Idx, 34));
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("width2,colorViolet");
            // REF(Idx, RB) delays the input by RB bars, and PCT multiplies the smoothed result, so
            // MA1 and MA2 differ in lag, length and scale.
            var MA1 = EMA(REF(Idx, RB1), N1) * PCT1;
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");
            var MA2 = EMA(REF(Idx, RB2), N2) * PCT2;
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorRed");
            // Only the fill whose condition holds on a bar is drawn, so the colour shows which
            // average leads.
            var FillR1 = FILLRGN((MA1 > MA2), MA1, MA2);
            FillR1.SetAttrs("Brush#650000FF");
            var FillR2 = FILLRGN((MA2 > MA1), MA2, MA1);
            FillR2.SetAttrs("Brush#75FF0000");
            // HHV and LLV read Idx shifted back one bar, so the channel does not include the
            // current value.
            var HL = HHV(REF(Idx, 1), PER);
            HL.Name = "hl";
            HL.SetAttrs("Width2,ColorBlue");
            var LL = LLV(REF(Idx, 1), PER);
            LL.Name = "ll";
            LL.SetAttrs("Width2,ColorBlue");
            var Dist = HL - LL;
            Dist.Name = "dist";
            // Levels are taken down from HL, and 0.236 mirrors 0.764 while 0.382 mirrors 0.618, so
            // the zones are symmetric about the channel middle. With HL 5 and LL 1, Dist is 4 and
            // the levels are 4.056, 3.472, 2.528 and 1.944.
            var Hf = HL - Dist * 0.236;
            Hf.Name = "hf";
            var Cfh = HL - Dist * 0.382;
            Cfh.Name = "cfh";
            var Cfl = HL - Dist * 0.618;
            Cfl.Name = "cfl";
            var Lf = HL - Dist * 0.764;
            Lf.Name = "lf";
            // The outer zones share one brush, and the middle zone, between the 0.382 and 0.618
            // levels, uses its own.
            var FillR3 = FILLRGN(1, HL, Hf);
            FillR3.SetAttrs("ExtendLR,Brush#20FFA500");
            var FillR4 = FILLRGN(1, Cfh, Cfl);
            FillR4.SetAttrs("ExtendLR,Brush#60B0C4DE");
            var FillR5 = FILLRGN(1, LL, Lf);
            FillR5.SetAttrs("ExtendLR,Brush#20FFA500");
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(Hf, false);
            SETTEXTVISIBLE(Cfh, false);
            SETTEXTVISIBLE(Cfl, false);
            SETTEXTVISIBLE(Lf, false);
            // The four Fibonacci level lines are not returned themselves; they appear only as the
            // edges of the fills.
            return new FormulaPackage(new FormulaData[] { Idx, UpperZone, LowerZone, MA1, MA2, FillR1, FillR2, HL, LL, FillR3, FillR4, FillR5 }, "");
        }


        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
