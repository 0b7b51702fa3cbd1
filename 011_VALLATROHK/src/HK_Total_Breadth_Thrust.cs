/*
 * Computes the same percentage-share oscillator, smoothing and shading as HK_ETFS_Breadth_Thrust,
 * with different default symbols for SYM1 and SYM2. Run averages the first series' share of the
 * two-series total over N1 bars and scales it by 100. It then averages that result over N2 and N3
 * bars and derives four fills from the three lines. Parameters are read from the fields only when
 * Run executes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Total_Breadth_Thrust : FormulaBase
    {

        public double N1;

        public double N2;

        public double N3;

        public string SYM1 = "";

        public string SYM2 = "";


        public HK_Total_Breadth_Thrust()
        {
            base.AddParam("N1", "10", "2", "200", "", FormulaParamType.Number);
            base.AddParam("N2", "4", "2", "300", "", FormulaParamType.Number);
            base.AddParam("N3", "34", "40", "300", "", FormulaParamType.Number);
            base.AddParam("Sym1", "$ADVT", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "$DECT", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData AA = base.FML(this.SYM1, "C");
            AA.Name = "AA";
            FormulaData AD = base.FML(this.SYM2, "C");
            AD.Name = "AD";
            // AA 450 with AD 150 gives 0.75 per bar, so a steady run shows 75. The scale factor
            // applies after the average, which does not alter the value. A zero total on a bar
            // leaves the division with a zero denominator.
            FormulaData ADL = FormulaBase.MA(AA / (AA + AD), this.N1) * 100.0;
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = FormulaBase.MA(ADL, this.N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = FormulaBase.MA(ADL, this.N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            // At most one of F1 and F2 can hold on a bar, because their comparisons are strict
            // opposites. Neither holds where ADL equals ADLA.
            FormulaData F1 = base.FILLRGN(ADL > ADLA, ADL, ADLA);
            F1.SetAttrs("Brush#5000FFFF");
            FormulaData F2 = base.FILLRGN(ADL < ADLA, ADLA, ADL);
            F2.SetAttrs("Brush#504169E1");
            FormulaData MaxX = FormulaBase.MAX(new FormulaData[] { ADL, ADLA });
            MaxX.Name = "MaxX";
            FormulaData MinX = FormulaBase.MIN(new FormulaData[] { ADL, ADLA });
            MinX.Name = "MinX";
            // Using MinX and MaxX makes F3 and F4 require the whole fast pair to be on one side of
            // ADLA2. A bar where ADLA2 falls between ADL and ADLA gets neither fill.
            FormulaData F3 = base.FILLRGN(MinX > ADLA2, MinX, ADLA2);
            F3.SetAttrs("Brush#4098FB98");
            FormulaData F4 = base.FILLRGN(MaxX < ADLA2, MaxX, ADLA2);
            F4.SetAttrs("Brush#20FF0000");
            base.SETTEXTVISIBLE(ADL, false);
            base.SETTEXTVISIBLE(ADLA, false);
            base.SETTEXTVISIBLE(ADLA2, false);
            return new FormulaPackage(new FormulaData[] { ADL, ADLA, ADLA2, F1, F2, F3, F4 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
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
