/*
 * Computes the SpecK oscillator shared with the other HK_Pring_SpecK_ROR classes and returns it
 * for plotting. It is returned with a constant zero series, two MA lines of SpecK, and a pair of
 * bands built from MA and STD over 34 bars. No flags or events are derived here.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_SpecK_ROR_Value : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public HK_Pring_SpecK_ROR_Value()
            : base()
        {
            this.AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
            this.AddParam("N2", "3", "3", "100", "", FormulaParamType.Integer);
            this.AddParam("N3", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Evaluated left to right as (sum * 100) / 2485, so the FormulaData is multiplied
            // before it is divided. Writing (100/2485) as a group would be integer division and
            // yield 0.
            FormulaData SpecK = (MA(ROR(this.C, 10), 10) + MA(ROR(this.C, 15), 10) * 2 + MA(ROR(this.C, 20), 10) * 3 + MA(ROR(this.C, 30), 15) * 4 + MA(ROR(this.C, 50), 50) + MA(ROR(this.C, 65), 65) * 2 + MA(ROR(this.C, 75), 75) * 3 + MA(ROR(this.C, 100), 100) * 4 + MA(ROR(this.C, 195), 130) + MA(ROR(this.C, 265), 130) * 2 + MA(ROR(this.C, 390), 130) * 3 + MA(ROR(this.C, 530), 195) * 4) * 100/2485;
            SpecK.Name = "SpecK";
            SpecK.SetAttrs("Width2,ColorGreen");

            // The int 0 is assigned straight to FormulaData, giving a series at 0 on every bar
            // that sits beside SpecK for reading its sign.
            FormulaData Zero = 0;
            Zero.Name = "Zero";
            Zero.SetAttrs("ColorBlack");


            // N2 and N3 both act on SpecKMA2, and N1 acts only on SpecKMA1.
            FormulaData SpecKMA2 = MA(MA(SpecK, N2), N3);
            SpecKMA2.Name = "SpecKMA2";
            SpecKMA2.SetAttrs("ColorBlue");

            FormulaData SpecKMA1 = MA(SpecK, N1);
            SpecKMA1.Name = "SpecKMA1";
            SpecKMA1.SetAttrs("ColorRed");

            FormulaData UZ = MA(SpecK, 34) + 1.3185 * STD(SpecK, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(SpecK, 34) - 1.3185 * STD(SpecK, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // Six series are returned in this order: SpecK, Zero, SpecKMA2, SpecKMA1, UZ, LZ.
            return new FormulaPackage(new FormulaData[] {SpecK, Zero, SpecKMA2, SpecKMA1, UZ, LZ 
            }, "");
        }

        /// <summary>
        /// LongName is "Osc" here, whereas the event classes return "Event".
        /// </summary>
        public override string LongName
        {
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return @""; }
        }
    }
}
