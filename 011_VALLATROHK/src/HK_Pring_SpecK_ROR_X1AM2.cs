/*
 * Builds the same SpecK as its sibling classes and passes it through MA twice over. SpecKMA1 uses
 * N1, and SpecKMA2 uses N2 and then N3. Event is CROSS of SpecKMA1 against SpecKMA2. Only Zero and
 * Event are returned. Unlike in the BullRise classes, all three parameters shape Event here.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;

namespace VALLATRO.HK
{
    /// <summary>
    /// Differs from HK_Pring_SpecK_ROR_X1AZ only in the second CROSS argument: SpecKMA2 here, the
    /// constant 0 there.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_SpecK_ROR_X1AM2 : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public HK_Pring_SpecK_ROR_X1AM2()
            : base()
        {
            this.AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
            this.AddParam("N2", "3", "3", "100", "", FormulaParamType.Integer);
            this.AddParam("N3", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Kept identical to the other LANDERA SpecK formulas so this crossover refers to the
            // same oscillator that is plotted.
            FormulaData SpecK = (MA(ROR(this.C, 10), 10) + MA(ROR(this.C, 15), 10) * 2 + MA(ROR(this.C, 20), 10) * 3 + MA(ROR(this.C, 30), 15) * 4 + MA(ROR(this.C, 50), 50) + MA(ROR(this.C, 65), 65) * 2 + MA(ROR(this.C, 75), 75) * 3 + MA(ROR(this.C, 100), 100) * 4 + MA(ROR(this.C, 195), 130) + MA(ROR(this.C, 265), 130) * 2 + MA(ROR(this.C, 390), 130) * 3 + MA(ROR(this.C, 530), 195) * 4) * 100/2485;
            SpecK.Name = "SpecK";
            SpecK.SetAttrs("ColorGreen");

            FormulaData Zero = 0;
            Zero.Name = "Zero";
            Zero.SetAttrs("ColorBlack");


            // Changing N1 alone moves only SpecKMA1. N2 and N3 both act on SpecKMA2, so Event
            // depends on all three.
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

            // Event compares the two MA lines, not SpecK itself, so UZ and LZ play no part in it.
            FormulaData Event = CROSS(SpecKMA1, SpecKMA2);
            Event.Name = "Event";

            // Zero is returned beside Event, so the package carries a constant 0 series followed
            // by the cross result.
            return new FormulaPackage(new FormulaData[] {Zero, Event 
            }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return @""; }
        }
    }
}
