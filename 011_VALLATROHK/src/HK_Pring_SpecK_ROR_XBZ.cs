/*
 * Builds the same weighted SpecK composite of closing prices and emits an event series marking
 * where the constant zero level crosses SpecK, packaged with a zero line. The constructor
 * registers three integer parameters. Run binds the provider, builds SpecK from twelve smoothed
 * ROR series, and returns only the zero line and the event; the band and the smoothed copies
 * computed along the way are not part of the result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Pring 趨勢循環指標_SpecK指標版
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_SpecK_ROR_XBZ : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public HK_Pring_SpecK_ROR_XBZ()
            : base()
        {
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
            AddParam("N2", "3", "3", "100", "", FormulaParamType.Integer);
            AddParam("N3", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so C refers to this run's provider.
            DataProvider = DP;

            // Weights run 1, 2, 3, 4 across each group of four MA-smoothed ROR terms, totalling 30
            // over the twelve terms. The sum is then multiplied by 100 and divided by 2485.
            FormulaData SpecK = (MA(ROR(C, 10), 10) + MA(ROR(C, 15), 10) * 2 + MA(ROR(C, 20), 10) * 3 +
                                    MA(ROR(C, 30), 15) * 4 + MA(ROR(C, 50), 50) + MA(ROR(C, 65), 65) * 2 +
                                    MA(ROR(C, 75), 75) * 3 + MA(ROR(C, 100), 100) * 4 + MA(ROR(C, 195), 130) +
                                    MA(ROR(C, 265), 130) * 2 + MA(ROR(C, 390), 130) * 3 + MA(ROR(C, 530), 195) * 4) * 100 / 2485; SpecK.Name = "SpecK"; SpecK.SetAttrs("ColorGreen");

			// The literal 0 becomes a constant FormulaData, giving the same value on every bar.
			FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("ColorBlack");
            FormulaData SpecKMA2 = MA(MA(SpecK, N2), N3); SpecKMA2.Name = "SpecKMA2"; SpecKMA2.SetAttrs("ColorBlue");
            FormulaData SpecKMA1 = MA(SpecK, N1); SpecKMA1.Name = "SpecKMA1"; SpecKMA1.SetAttrs("ColorRed");

            FormulaData UZ = MA(SpecK, 34) + 1.3185 * STD(SpecK, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(SpecK, 34) - 1.3185 * STD(SpecK, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // The event is CROSS with the constant 0 as the first series and SpecK as the second.
            FormulaData Buy = CROSS(0, SpecK); Buy.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Zero, Buy }, "");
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
