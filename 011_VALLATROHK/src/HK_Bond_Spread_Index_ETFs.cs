/*
 * Builds a bond-spread oscillator from the closes of six symbols: the first symbol's close minus
 * each of the other five gives five spreads, and their weighted average, smoothed by a 2-bar EMA,
 * becomes Idx. Every other series is derived from Idx: an envelope 1.3185 standard deviations
 * either side of a 34-bar average, two shifted and scaled EMAs whose fills change colour with
 * whichever is higher, and a PER-bar high/low channel split into eighths with shaded bands.
 * DataProvider is assigned before any series call reads data.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bond_Spread_Index_ETFs : FormulaBase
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

        /// <summary>
        /// Symbol entries use the String parameter type, while numeric entries are also passed as
        /// strings.
        /// </summary>
        public HK_Bond_Spread_Index_ETFs()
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
            // Every spread below subtracts from SYM1's closes, so changing Sym1 moves all five
            // spreads together.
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
            // The weights 1 to 5 sum to 15, so the division turns the sum into a weighted average.
            // Equal spreads s give s, and spreads 1, 2, 3, 4 and 5 give 55/15, about 3.67, so SP5
            // counts five times as much as SP1.
            var Idx = EMA((Sp1 + 2 * Sp2 + 3 * Sp3 + 4 * Sp4 + 5 * Sp5) / 15, 2);
            Idx.Name = "IDX";
            Idx.SetAttrs("Width2,ColorBlack");
            // Both zones use the same 34-bar MA and STD, so they are symmetric about that average.
            var UpperZone = (MA(Idx, 34) + 1.3185 * STD(Idx, 34));
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("width2,colorViolet");
            var LowerZone = (MA(Idx, 34) - 1.3185 * STD(Idx, 34));
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("width2,colorViolet");
            // REF shifts Idx back RB bars before the EMA, so with the defaults 0 and 2, MA2 trails
            // by two extra bars. PCT then scales the line: Pct1 1.1 lifts MA1 by 10 percent, and
            // the default 1 leaves it unchanged.
            var MA1 = EMA(REF(Idx, RB1), N1) * PCT1;
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");
            var MA2 = EMA(REF(Idx, RB2), N2) * PCT2;
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorRed");
            // Each fill depends on which average is above the other, so on any bar at most one of
            // the two regions is drawn.
            var FillR1 = FILLRGN((MA1 > MA2), MA1, MA2);
            FillR1.SetAttrs("Brush#500000FF");
            var FillR2 = FILLRGN((MA2 > MA1), MA2, MA1);
            FillR2.SetAttrs("Brush#70FF0000");
            // The channel reads Idx shifted back one bar, so the current Idx is not part of its
            // own high and low and can lie outside the channel.
            var A = HHV(REF(Idx, 1), PER);
            A.Name = "hh";
            A.SetAttrs("Width2,ColorBlue");
            var B = LLV(REF(Idx, 1), PER);
            B.Name = "ll";
            B.SetAttrs("Width2,ColorBlue");
            var H = A - B;
            H.Name = "Height";
            // C1 to C7 split the channel height into eighths measured up from B. With A at 8 and B
            // at 0 they fall at 1 through 7, and C4 is the midpoint.
            var C1 = B + H * 0.125;
            C1.Name = "A1";
            C1.SetAttrs("Width2,ColorGold");
            var C2 = B + H * 0.250;
            C2.Name = "A2";
            C2.SetAttrs("Width2,ColorRed");
            var C3 = B + H * 0.375;
            C3.Name = "A3";
            C3.SetAttrs("Width2,ColorGreen");
            var C4 = B + H * 0.500;
            C4.Name = "A4";
            C4.SetAttrs("Width2,ColorBlue");
            var C5 = B + H * 0.625;
            C5.Name = "A5";
            C5.SetAttrs("Width2,ColorGreen");
            var C6 = B + H * 0.750;
            C6.Name = "A6";
            C6.SetAttrs("Width2,ColorRed");
            var C7 = B + H * 0.875;
            C7.Name = "A7";
            C7.SetAttrs("Width2,ColorGold");
            // The eight bands run from A down to B, and their brushes mirror around C4, so
            // matching bands above and below share a colour.
            var FillR11 = FILLRGN(1, A, C7);
            FillR11.SetAttrs("ExtendLR,Brush#30FFD700");
            var FillR12 = FILLRGN(1, C7, C6);
            FillR12.SetAttrs("ExtendLR,Brush#15FF0000");
            var FillR13 = FILLRGN(1, C6, C5);
            FillR13.SetAttrs("ExtendLR,Brush#3598FB98");
            var FillR14 = FILLRGN(1, C5, C4);
            FillR14.SetAttrs("ExtendLR,Brush#3000FFFF");
            var FillR15 = FILLRGN(1, C4, C3);
            FillR15.SetAttrs("ExtendLR,Brush#3000FFFF");
            var FillR16 = FILLRGN(1, C3, C2);
            FillR16.SetAttrs("ExtendLR,Brush#3598FB98");
            var FillR17 = FILLRGN(1, C2, C1);
            FillR17.SetAttrs("ExtendLR,Brush#15FF0000");
            var FillR18 = FILLRGN(1, C1, B);
            FillR18.SetAttrs("ExtendLR,Brush#30FFD700");
            SETTEXTVISIBLE(A, false);
            SETTEXTVISIBLE(B, false);
            SETTEXTVISIBLE(C1, false);
            SETTEXTVISIBLE(C2, false);
            SETTEXTVISIBLE(C3, false);
            SETTEXTVISIBLE(C4, false);
            SETTEXTVISIBLE(C5, false);
            SETTEXTVISIBLE(C6, false);
            SETTEXTVISIBLE(C7, false);
            // Of the eighth lines, only C4 is returned as a line; the others appear only as edges
            // of the fills.
            return new FormulaPackage(new FormulaData[] { Idx, UpperZone, LowerZone, MA1, MA2, FillR1, FillR2, A, B, C4, FillR11, FillR12, FillR13, FillR14, FillR15, FillR16, FillR17, FillR18 }, "");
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
