/*
 * Builds an index from three bond spreads of six symbols' closes and plots a stochastic of it. StK
 * places Idx within its LB-bar high/low range on a 0 to 100 scale, and StD is an N-bar EMA of StK.
 * Fills are coloured by whichever of the two lines is on top.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bond_Spread_Small_Index_ETFs_Stochastic : FormulaBase
    {
        public double LB;
        public double N;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
        public string SYM5 = "";
        public string SYM6 = "";

        public HK_Bond_Spread_Small_Index_ETFs_Stochastic()
        {
            AddParam("LB", "3", "0", "100");
            AddParam("N", "10", "2", "500");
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
            var Sp4 = DAHYG - DATLH;
            Sp4.Name = "SP4";
            var Sp5 = DAHYG - DATLT;
            Sp5.Name = "SP5";
            // The three weights are applied as given and not divided by their sum, so Idx is a
            // weighted combination rather than an average, and SP5 enters with a negative sign.
            var Idx = EMA(1.33 * Sp1 + 3.431 * Sp4 - 2.434 * Sp5, 2);
            Idx.Name = "IDX";
            Idx.SetAttrs("Width2,ColorBlack");
            // With LLV 2, HHV 6 and Idx 5, the result is 3/4 × 100 = 75; Idx at the window low
            // gives 0 and at the high gives 100. If Idx is flat across the LB bars, HHV equals LLV
            // and the denominator is zero.
            var StK = ((Idx - LLV(Idx, LB)) / (HHV(Idx, LB) - LLV(Idx, LB))) * 100;
            StK.Name = "StK";
            StK.SetAttrs("Width2,ColorBlue");
            // StD lags StK, so the two fills below change colour where StK crosses its own
            // smoothed line.
            var StD = EMA(StK, N);
            StD.Name = "StD";
            StD.SetAttrs("Width2,ColorRed");
            var FillR1 = FILLRGN((StK > StD), StK, StD);
            FillR1.SetAttrs("Brush#650000FF");
            var FillR2 = FILLRGN((StD > StK), StD, StK);
            FillR2.SetAttrs("Brush#75FF0000");
            return new FormulaPackage(new FormulaData[] { Idx, StK, StD, FillR1, FillR2 }, "");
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
