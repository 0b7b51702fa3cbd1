/*
 * Draws pivot levels and Fibonacci retracement zones on a price chart, over a lookback of LB bars
 * that ends at the previous bar. Run takes the highest and lowest highs and lows of that window.
 * From them and the previous close it derives a pivot, a midpoint and a target, and it spaces
 * retracement levels between the window's high and low. Only the window edges, pivot lines and six
 * shaded zones are returned; the individual R and S levels serve just as fill boundaries.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using System.ComponentModel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pivot_Boss_Targets_Fib : FormulaBase
    {
        public double LB = 0;

        public HK_Pivot_Boss_Targets_Fib()
        {
            AddParam("LB", "63", "0", "1000", "", FormulaParamType.Float);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // PH and PL are the window's outer extremes; PHL (highest low) and PLH (lowest high)
            // are inner edges, so PH to PHL and PLH to PL bound the top and bottom bands.
            FormulaData PH = HHV(REF(H, 1), LB);
            PH.Name = "PH";
            PH.SetAttrs("Width2,ColorBlack");
            FormulaData PHL = HHV(REF(L, 1), LB);
            PHL.Name = "PHL";
            PHL.SetAttrs("Width2,ColorBlack");
            FormulaData PL = LLV(REF(L, 1), LB);
            PL.Name = "PL";
            PL.SetAttrs("Width2,ColorBlack");
            FormulaData PLH = LLV(REF(H, 1), LB);
            PLH.Name = "PLH";
            PLH.SetAttrs("Width2,ColorBlack");
            // PC is the close of the last bar in the PH/PL window, the previous close.
            FormulaData PC = REF(C, 1);
            PC.Name = "PC";
            PC.SetAttrs("Width2,ColorBlue");
            // Pivot from the window's high, low and the previous close; e.g. PH 120, PL 100, PC 110
            // give PP 110.
            FormulaData PP = (PH + PL + PC) / 3;
            PP.Name = "PP";
            PP.SetAttrs("Width2,ColorCyan");
            // BP is the window midpoint, and TP reflects it through PP, i.e. 2*PP - BP; with PH
            // 120, PL 100 and PC 116, PP is 112, BP 110 and TP 114.
            FormulaData BP = (PH + PL) / 2;
            BP.Name = "BP";
            BP.SetAttrs("Width2,ColorBlack");
            FormulaData TP = PP + (PP - BP);
            TP.Name = "TP";
            TP.SetAttrs("Width2,ColorRed");
            // R levels step down from PH and S levels up from PL by the same ratios, so each R
            // equals the S of the complementary ratio: R100 is PL, R618 equals S382 and R50 equals
            // S50.
            FormulaData R100 = PH - (PH - PL);
            R100.Name = "R100";
            FormulaData R764 = PH - (PH - PL) * 0.764;
            R764.Name = "R764";
            FormulaData R618 = PH - (PH - PL) * 0.618;
            R618.Name = "R618";
            FormulaData R50 = PH - (PH - PL) * 0.5;
            R50.Name = "R50";
            FormulaData R382 = PH - (PH - PL) * 0.382;
            R382.Name = "R382";
            FormulaData R236 = PH - (PH - PL) * 0.236;
            R236.Name = "R236";
            FormulaData S236 = PL + (PH - PL) * 0.236;
            S236.Name = "S236";
            FormulaData S382 = PL + (PH - PL) * 0.382;
            S382.Name = "S382";
            FormulaData S50 = PL + (PH - PL) * 0.5;
            S50.Name = "S50";
            FormulaData S618 = PL + (PH - PL) * 0.618;
            S618.Name = "S618";
            FormulaData S764 = PL + (PH - PL) * 0.764;
            S764.Name = "S764";
            FormulaData S100 = PL + (PH - PL);
            S100.Name = "S100";
            // Green zones lie between S50 and S618 and from S764 to PHL; with PH 120 and PL 100
            // the first spans 110 to 112.36. The red fills mirror them below the midpoint, R50 to
            // R618 (110 to 107.64) and R764 to PLH.
            FormulaData cc1 = FILLRGN(1, S50, S618);
            cc1.SetAttrs("Brush#10008000");
            FormulaData cc2 = FILLRGN(1, S764, PHL);
            cc2.SetAttrs("Brush#20008000");
            FormulaData cc3 = FILLRGN(1, R50, R618);
            cc3.SetAttrs("Brush#10800000");
            FormulaData cc4 = FILLRGN(1, R764, PLH);
            cc4.SetAttrs("Brush#20800000");
            // The densest fills mark the top band between PH and PHL and the bottom band between
            // PLH and PL; condition 1 draws every fill on all bars.
            FormulaData cc5 = FILLRGN(1, PH, PHL);
            cc5.SetAttrs("Brush#40008000");
            FormulaData cc6 = FILLRGN(1, PLH, PL);
            cc6.SetAttrs("Brush#40800000");
            SETTEXTVISIBLE(PH, false);
            SETTEXTVISIBLE(PL, false);
            SETTEXTVISIBLE(PLH, false);
            SETTEXTVISIBLE(PHL, false);
            SETTEXTVISIBLE(PC, false);
            SETTEXTVISIBLE(PP, false);
            SETTEXTVISIBLE(BP, false);
            SETTEXTVISIBLE(TP, false);
            return new FormulaPackage(new FormulaData[] { PH, PHL, PL, PLH, PC, PP, BP, TP, cc1, cc2, cc3, cc4, cc5, cc6 }, "");
        }
        public override string LongName
        {
            get { return "Plot on Price"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
