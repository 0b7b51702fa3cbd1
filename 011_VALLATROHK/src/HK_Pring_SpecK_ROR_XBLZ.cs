/*
 * Derives SpecK from twelve weighted MA(ROR(C, n), m) terms, places a UZ/LZ band 1.3185 STD around
 * MA(SpecK, 34), and returns a constant Zero series plus an Event series from CROSS(LZ, SpecK),
 * with the lower band line as first operand.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_SpecK_ROR_XBLZ : FormulaBase
    {
        public double N1, N2, N3;

        public HK_Pring_SpecK_ROR_XBLZ()
        {
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "3", "3", "100", "", FormulaParamType.Double);
            AddParam("N3", "3", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Three groups of four terms carry weights 1, 2, 3, 4 (sum 30); the total is
            // multiplied by 100 and divided by 2485.
            FormulaData SpecK = (MA(ROR(C, 10), 10) + MA(ROR(C, 15), 10) * 2 + MA(ROR(C, 20), 10) * 3 + MA(ROR(C, 30), 15) * 4 + MA(ROR(C, 50), 50) + MA(ROR(C, 65), 65) * 2 + MA(ROR(C, 75), 75) * 3 + MA(ROR(C, 100), 100) * 4 + MA(ROR(C, 195), 130) + MA(ROR(C, 265), 130) * 2 + MA(ROR(C, 390), 130) * 3 + MA(ROR(C, 530), 195) * 4) * 100 / 2485;
            SpecK.Name = "SpecK"; SpecK.SetAttrs("ColorGreen");
            FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("ColorBlack");
            FormulaData SpecKMA2 = MA(MA(SpecK, N2), N3); SpecKMA2.Name = "SpecKMA2"; SpecKMA2.SetAttrs("ColorBlue");
            FormulaData SpecKMA1 = MA(SpecK, N1); SpecKMA1.Name = "SpecKMA1"; SpecKMA1.SetAttrs("ColorRed");
            FormulaData UZ = MA(SpecK, 34) + 1.3185 * STD(SpecK, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            // LZ mirrors UZ below MA(SpecK, 34): MA 8 and STD 2 give LZ = 8 - 2.637 = 5.363.
            FormulaData LZ = MA(SpecK, 34) - 1.3185 * STD(SpecK, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Operand order is reversed compared with the UZ and zero variants, where SpecK comes
            // first.
            FormulaData Event = CROSS(LZ, SpecK); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Zero, Event }, "");
        }
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
