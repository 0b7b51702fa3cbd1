/*
 * Loads closing prices for six ticker parameters and combines spreads between the first symbol and
 * three others into a weighted index. It plots the index with a 34-bar deviation band and two
 * shifted, scaled EMAs, shading between the EMAs by which one is higher. It also draws
 * Donchian-style PER-bar high and low lines of the index with fractional levels between them. Run
 * binds the data provider first, because every FML lookup and indicator call reads from it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bond_Spread_Small_Index_ETFs_w_Donchain_Fib_Channels : FormulaBase
    {
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
        public string SYM5 = "";
        public string SYM6 = "";
        public double PER;

        public double N1;
        public double N2;
        public double RB1;
        public double RB2;
        public double PCT1;
        public double PCT2;

        public HK_Bond_Spread_Small_Index_ETFs_w_Donchain_Fib_Channels()
        {
            AddParam("N1", "10", "2", "500");
            AddParam("N2", "10", "4", "600");

            AddParam("Pct1", "1", ".8", "1.2");
            AddParam("Pct2", "1", ".8", "1.2");

            AddParam("Per", "65", "0", "300");

            AddParam("RB1", "0", "-10", "10");
            AddParam("RB2", "2", "-10", "10");

            AddParam("Sym1", "HYG", "", "", "", FormulaParamType.ticker);
            AddParam("Sym2", "SHY", "", "", "", FormulaParamType.ticker);
            AddParam("Sym3", "IEI", "", "", "", FormulaParamType.ticker);
            AddParam("Sym4", "IEF", "", "", "", FormulaParamType.ticker);
            AddParam("Sym5", "TLH", "", "", "", FormulaParamType.ticker);
            AddParam("Sym6", "TLT", "", "", "", FormulaParamType.ticker);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Each FML call fetches the close of the symbol held in the matching parameter, and
            // the spreads below are aligned bar by bar on these series.
            var HYG = FML(SYM1, "C"); HYG.Name = "DAHYG";
            var SHY = FML(SYM2, "C"); SHY.Name = "DASHY";
            var IEI = FML(SYM3, "C"); IEI.Name = "DAIEI";
            var IEF = FML(SYM4, "C"); IEF.Name = "DAIEF";
            var TLH = FML(SYM5, "C"); TLH.Name = "DATLH";
            var TLT = FML(SYM6, "C"); TLT.Name = "DATLT";

            var SP1 = HYG - SHY; SP1.Name = "SP1";
            var SP4 = HYG - TLH; SP4.Name = "SP4";
            var SP5 = HYG - TLT; SP5.Name = "SP5";
            // IDX is a weighted mix of the three spreads, smoothed by a 2-bar EMA; for example,
            // spreads of 1, 2 and 3 give 1.33 + 6.862 - 7.302 = 0.89 before smoothing.
            var IDX = EMA((1.33 * SP1 + 3.431 * SP4 - 2.434 * SP5), 2); IDX.Name = "IDX"; IDX.SetAttrs("Width2,ColorBlack");

            // Both zones sit 1.3185 standard deviations of the last 34 IDX bars away from their
            // mean, so they widen as the index grows more volatile.
            var UpperZone = MA(IDX, 34) + 1.3185 * STD(IDX, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("width2,colorViolet");

            var LowerZone = MA(IDX, 34) - 1.3185 * STD(IDX, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("width2,colorViolet");

            // REF shifts IDX back RB1 bars before the EMA, and PCT1 scales the result, so with RB1
            // = 0 and PCT1 = 1 this is a plain N1-bar EMA of IDX.
            var MA1 = (EMA((REF(IDX, RB1)), N1) * PCT1); MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            var MA2 = (EMA((REF(IDX, RB2)), N2) * PCT2); MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorRed");

            // Each region is shaded only on bars where its condition holds, so at any bar at most
            // one of the two colors fills the gap between MA1 and MA2.
            var RGN1 = FILLRGN((MA1 > MA2), MA1, MA2); RGN1.SetAttrs("Brush#650000FF");
            var RGN2 = FILLRGN((MA2 > MA1), MA2, MA1); RGN2.SetAttrs("Brush#75FF0000");

            // REF(IDX, 1) leaves the current bar out of the PER-bar window, so the current IDX
            // value can close above hl or below ll.
            var hl = HHV(REF(IDX, 1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");
            var ll = LLV(REF(IDX, 1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");

            var dist = hl - ll; dist.Name = "dist";
            // With hl = 10 and ll = 0, dist = 10, giving hf = 7.64, cfh = 6.18, cfl = 3.82 and lf
            // = 2.36.
            var hf = hl - dist * 0.236; hf.Name = "hf";
            var cfh = hl - dist * 0.382; cfh.Name = "cfh";
            var cfl = hl - dist * 0.618; cfl.Name = "cfl";
            var lf = hl - dist * 0.764; lf.Name = "lf";

            // A condition of 1 is true on every bar, so these bands are always filled: one near
            // the high, one in the middle and one near the low.
            var rgnhi = FILLRGN(1, hl, hf); rgnhi.SetAttrs("ExtendLR,Brush#20FFA500");
            var rgnmi = FILLRGN(1, cfh, cfl); rgnmi.SetAttrs("ExtendLR,Brush#60B0C4DE");
            var rgnlo = FILLRGN(1, ll, lf); rgnlo.SetAttrs("ExtendLR,Brush#20FFA500");

            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hf, false);
            SETTEXTVISIBLE(cfh, false);
            SETTEXTVISIBLE(cfl, false);
            SETTEXTVISIBLE(lf, false);

            return new FormulaPackage(new FormulaData[] { IDX, UpperZone, LowerZone, MA1, MA2, RGN1, RGN2, hl, ll, rgnhi, rgnmi, rgnlo }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";
    }
}
