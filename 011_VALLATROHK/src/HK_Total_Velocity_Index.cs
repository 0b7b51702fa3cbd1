using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Velocity index: the share of issues that advanced, with unchanged issues counted as half,
    /// re-centred on zero and drawn with a short and a long moving average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Total_Velocity_Index : FormulaBase
    {
        #region Parameters
        public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";

        public HK_Total_Velocity_Index()
        {
            AddParam("N1", "10", "0", "200", "");
            AddParam("N2", "4", "0", "100", "");
            AddParam("N3", "34", "0", "200", "");
            // The symbol parameters bind to SYM1..SYM3 and supply the advancing, declining and
            // unchanged counts read in Run.
            AddParam("Sym1", "$ADVT", "", "", "", FormulaParamType.FmlVar);
            AddParam("Sym2", "$DECT", "", "", "", FormulaParamType.FmlVar);
            AddParam("Sym3", "$UNCT", "", "", "", FormulaParamType.FmlVar);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            var AD = FML(SYM2, "C");
            AD.Name = "AD";
            var AU = FML(SYM3, "C");
            AU.Name = "AU";


            // Unchanged issues count half, so the ratio stays within 0..100 and the result within
            // -50..50. Example: 60 advancing, 30 declining, 10 unchanged gives (5+60)/100*100 =
            // 65, averaged, minus 50 = 15.
            var ADL = (MA(((AU / 2 + AA) / (AA + AD + AU)) * 100, N1) - 50);
            ADL.Name = "ADL";

            ADL.SetAttrs("Width2,ColorBlack");

            var ADLA = MA(ADL, N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");

            var ADLA2 = MA(ADL, N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");

            // The upper line goes first, so each fill runs from the higher line to the lower.
            var ADL_Pos_rgn = FILLRGN(ADL > ADLA, ADL, ADLA);
            ADL_Pos_rgn.SetAttrs("Brush#5000FFFF");
            var ADL_Nag_rgn = FILLRGN(ADL < ADLA, ADLA, ADL);
            ADL_Nag_rgn.SetAttrs("Brush#504169E1");
            // MaxX and MinX are only helpers for the fills against ADLA2 and are not in the
            // returned package.
            var MaxX = MAX(ADL, ADLA);
            MaxX.Name = "MaxX";
            var MinX = MIN(ADL, ADLA);
            MinX.Name = "MinX";
            // Shades only where both ADL and ADLA are above ADLA2, starting from the lower of the
            // two. This keeps it apart from the ADL/ADLA shading above.
            var ADL_Up_rgn = FILLRGN(MinX > ADLA2, MinX, ADLA2);
            ADL_Up_rgn.SetAttrs("Brush#4098FB98");
            var ADL_Down_rgn = FILLRGN(MaxX < ADLA2, MaxX, ADLA2);
            ADL_Down_rgn.SetAttrs("Brush#20FF0000");

            SETTEXTVISIBLE(ADL, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);
            // Only the series in this array are drawn, so a new series must be added here.
            return new FormulaPackage(new FormulaData[] { ADL, ADLA, ADLA2, ADL_Pos_rgn, ADL_Nag_rgn, ADL_Up_rgn, ADL_Down_rgn }, "");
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
        #endregion
    }
}
