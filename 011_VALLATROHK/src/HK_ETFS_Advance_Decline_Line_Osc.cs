using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Advance/decline change oscillator: the net change of the cumulative line over R1 bars.
    /// </summary>
    [UserCategory("HK")]
    public class HK_ETFS_Advance_Decline_Line_Osc : FormulaBase
    {
        #region Parameters
        public double N1;
        public double N2;
        public double R1;
        public string SYM1 = "";
        public string SYM2 = "";
        public HK_ETFS_Advance_Decline_Line_Osc()
        {
            AddParam("N1", "10", "2", "200", "");
            AddParam("N2", "34", "4", "300", "");
            // R1 is the look-back in bars. At 0 the line becomes the total minus itself, which is
            // flat at zero.
            AddParam("R1", "10", "0", "100", "");
            AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.FmlVar);
            AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.FmlVar);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            var AD = FML(SYM2, "C");
            AD.Name = "AD";

            
            // This equals the net advances summed over the last R1 bars. It does not depend on
            // where history starts. Example: R1 = 10 with 40 more advances than declines across
            // those bars gives 40.
            var ADL = SUM(AA - AD) - REF(SUM(AA - AD), R1);
            ADL.Name = "ADL";

            ADL.SetAttrs("Width2,ColorBlack");

            var ADLA = MA(ADL, N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");

            var ADLA2 = MA(ADL, N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");

            // In the "less than" fill the arguments are swapped so the upper line still comes
            // first.
            var ADL_Pos_rgn = FILLRGN(ADL > ADLA, ADL, ADLA);
            ADL_Pos_rgn.SetAttrs("Brush#5000FFFF");
            var ADL_Nag_rgn = FILLRGN(ADL < ADLA, ADLA, ADL);
            ADL_Nag_rgn.SetAttrs("Brush#504169E1");
            var MaxX = MAX(ADL, ADLA);
            MaxX.Name = "MaxX";
            var MinX = MIN(ADL, ADLA);
            MinX.Name = "MinX";
            // Shades only when ADL and ADLA are both on the same side of ADLA2, filling from the
            // nearer of the two.
            var ADL_Up_rgn = FILLRGN(MinX > ADLA2, MinX, ADLA2);
            ADL_Up_rgn.SetAttrs("Brush#4098FB98");
            var ADL_Down_rgn = FILLRGN(MaxX < ADLA2, MaxX, ADLA2);
            ADL_Down_rgn.SetAttrs("Brush#20FF0000");

            SETTEXTVISIBLE(ADL, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);
            // MaxX and MinX stay out of the package; they exist only to bound the fills.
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
