/*
 * Measures how far apart two symbol series are, ignoring which one leads, and shades that distance
 * against two slower averages. Run reads the "C" series for SYM1 and SYM2 and takes the absolute
 * difference on each bar. It averages that difference over N1 bars and then averages the result
 * again over N2 and N3 bars. Four fills are built from the three lines, as in the thrust formulas.
 * The fields are read only inside Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Total_Plurality_Index : FormulaBase
    {

        public double N1;

        public double N2;

        public double N3;

        public string SYM1 = "";

        public string SYM2 = "";


        public HK_Total_Plurality_Index()
        {
            base.AddParam("N1", "21", "2", "200", "", FormulaParamType.Number);
            base.AddParam("N2", "4", "4", "300", "", FormulaParamType.Number);
            base.AddParam("N3", "34", "0", "100", "", FormulaParamType.Number);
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
            // Because of ABS, AA 300 with AD 500 and AA 500 with AD 300 both give 200. The line is
            // therefore never negative when its inputs are finite. A steady 200 gap averages to
            // 200 over N1.
            FormulaData ADL = FormulaBase.MA(FormulaBase.ABS(AA - AD), this.N1);
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = FormulaBase.MA(ADL, this.N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = FormulaBase.MA(ADL, this.N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            // The strict, opposite comparisons let at most one of F1 and F2 apply per bar, and
            // neither where ADL equals ADLA.
            FormulaData F1 = base.FILLRGN(ADL > ADLA, ADL, ADLA);
            F1.SetAttrs("Brush#5000FFFF");
            FormulaData F2 = base.FILLRGN(ADL < ADLA, ADLA, ADL);
            F2.SetAttrs("Brush#504169E1");
            FormulaData MaxX = FormulaBase.MAX(new FormulaData[] { ADL, ADLA });
            MaxX.Name = "MaxX";
            FormulaData MinX = FormulaBase.MIN(new FormulaData[] { ADL, ADLA });
            MinX.Name = "MinX";
            // MinX above ADLA2 puts both fast lines over the slow one for F3, and MaxX below it
            // puts both under it for F4. A straddled bar gets neither fill. MaxX and MinX are not
            // returned.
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
