/*
 * Builds an oscillator from the closes of two symbols, read through FML from SYM1 and SYM2
 * (defaults $ADVA and $DECA). Run divides the summed differences of the two series by their summed
 * totals and scales the result by 1000. It then averages that line over N1 and N2 bars. Shaded
 * regions show where the line sits above or below its N1 average, and where the line and its N1
 * average are both above or both below the N2 average. The three lines and four fills are returned
 * together as one FormulaPackage.
 */
using System;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_AMEX_Advance_Decline_Line_Pct_Osc : FormulaBase
    {
        /// <summary>
        /// N1 and N2 are the lengths of the fast and slow MA taken of ADL in Run.
        /// </summary>
        public Double N1;
        public Double N2;
        public string SYM1 = "";
        public string SYM2 = "";
        public HK_AMEX_Advance_Decline_Line_Pct_Osc()
        {
            #region "Parameters"
            AddParam("N1", "10", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "34", "4", "300", "", FormulaParamType.Int);
            AddParam("Sym1", "$ADVA", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$DECA", "", "", "", FormulaParamType.Symbol);
            #endregion
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData AA = this.FML(SYM1, "C"); AA.Name = "AA";
            FormulaData AD = this.FML(SYM2, "C"); AD.Name = "AD";

            // Example: closes of 300 for SYM1 and 200 for SYM2 on every bar give (100 / 500) *
            // 1000 = 200. With nonnegative inputs the value stays between -1000 and 1000.
            FormulaData ADL = FormulaBase.SUM(AA - AD) / FormulaBase.SUM(AA + AD) * 1000;
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = FormulaBase.MA(ADL, this.N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = FormulaBase.MA(ADL, this.N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");

            FormulaData Cross1 = this.FILLRGN(ADL > ADLA, ADL, ADLA);
            Cross1.SetAttrs("Brush#5000FFFF");
            // The series are passed in the opposite order from Cross1, so ADLA is the first
            // argument on bars where it is the higher one.
            FormulaData Cross2 = this.FILLRGN(ADL < ADLA, ADLA, ADL);
            Cross2.SetAttrs("Brush#504169E1");

            FormulaData MaxX = FormulaBase.MAX(new FormulaData[] { ADL, ADLA });
            MaxX.Name = "MaxX";
            FormulaData MinX = FormulaBase.MIN(new FormulaData[] { ADL, ADLA });
            MinX.Name = "MinX";

            // MinX above ADLA2 means ADL and ADLA are both above the slow average, and MaxX below
            // ADLA2 means both are below it. Bars where the two straddle ADLA2 get neither fill.
            FormulaData Cross3 = this.FILLRGN(MinX > ADLA2, MinX, ADLA2);
            Cross3.SetAttrs("Brush#4098FB98");
            FormulaData Cross4 = this.FILLRGN(MaxX < ADLA2, MaxX, ADLA2);
            Cross4.SetAttrs("Brush#20FF0000");

            this.SETTEXTVISIBLE(ADL, false);
            this.SETTEXTVISIBLE(ADLA, false);
            this.SETTEXTVISIBLE(ADLA2, false);

            FormulaData[] vals = new FormulaData[] { ADL, ADLA, ADLA2, Cross1, Cross2, Cross3, Cross4 };

            return new FormulaPackage(vals, "");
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
