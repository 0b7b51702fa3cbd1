/*
 * Builds a weighted SpecK series from twelve MA(ROR(C, n), m) terms, derives MA-based lines and a
 * UZ/LZ band from it, and returns only a constant Zero series and an Event series from
 * CROSS(SpecK, SpecKMA1).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_SpecK_ROR_XAM1 : FormulaBase
    {
        /// <summary>
        /// Used in Run as second arguments to MA; N1 sets SpecKMA1 and so drives Event.
        /// </summary>
        public double N1, N2, N3;

        public HK_Pring_SpecK_ROR_XAM1()
        {
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "3", "3", "100", "", FormulaParamType.Double);
            AddParam("N3", "3", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Weights cycle 1, 2, 3, 4 over three groups and total 30; if every term equalled 1,
            // SpecK would be 3000/2485, about 1.207.
            FormulaData SpecK = (MA(ROR(C, 10), 10) + MA(ROR(C, 15), 10) * 2 + MA(ROR(C, 20), 10) * 3 + MA(ROR(C, 30), 15) * 4 + MA(ROR(C, 50), 50) + MA(ROR(C, 65), 65) * 2 + MA(ROR(C, 75), 75) * 3 + MA(ROR(C, 100), 100) * 4 + MA(ROR(C, 195), 130) + MA(ROR(C, 265), 130) * 2 + MA(ROR(C, 390), 130) * 3 + MA(ROR(C, 530), 195) * 4) * 100 / 2485;
            SpecK.Name = "SpecK"; SpecK.SetAttrs("ColorGreen");
            FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("ColorBlack");
            FormulaData SpecKMA2 = MA(MA(SpecK, N2), N3); SpecKMA2.Name = "SpecKMA2"; SpecKMA2.SetAttrs("ColorBlue");
            FormulaData SpecKMA1 = MA(SpecK, N1); SpecKMA1.Name = "SpecKMA1"; SpecKMA1.SetAttrs("ColorRed");
            // UZ and LZ sit 1.3185 STD either side of MA(SpecK, 34): with MA 10 and STD 2 they are
            // 12.637 and 7.363.
            FormulaData UZ = MA(SpecK, 34) + 1.3185 * STD(SpecK, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(SpecK, 34) - 1.3185 * STD(SpecK, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            FormulaData Event = CROSS(SpecK, SpecKMA1); Event.Name = "Event";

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
