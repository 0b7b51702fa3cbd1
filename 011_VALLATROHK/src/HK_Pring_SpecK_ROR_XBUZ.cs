/*
 * Builds a weighted momentum composite called SpecK from closing prices. It emits an event series
 * that marks where an upper volatility band around SpecK crosses it, plus a flat zero line. The
 * constructor registers three integer parameters. Run binds the data provider, builds SpecK,
 * derives the band from a 34-bar mean and standard deviation, and packages only the zero line and
 * the event.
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
    public class HK_Pring_SpecK_ROR_XBUZ : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public HK_Pring_SpecK_ROR_XBUZ()
            : base()
        {
            // Registers integer parameter N1 under the same name as the field, with the texts 3, 3
            // and 100 passed in that order; N2 and N3 follow the same pattern.
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
            AddParam("N2", "3", "3", "100", "", FormulaParamType.Integer);
            AddParam("N3", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, so the close series C used below comes from the provider passed to this
            // run.
            DataProvider = DP;

            // Twelve ROR lookbacks of the close are each smoothed by MA and fall into three groups
            // of four, weighted 1, 2, 3 and 4, so the weights add up to 30. The weighted sum is
            // then scaled by 100 / 2485.
            FormulaData SpecK = (MA(ROR(C, 10), 10) + MA(ROR(C, 15), 10) * 2 + MA(ROR(C, 20), 10) * 3 +
                                    MA(ROR(C, 30), 15) * 4 + MA(ROR(C, 50), 50) + MA(ROR(C, 65), 65) * 2 +
                                    MA(ROR(C, 75), 75) * 3 + MA(ROR(C, 100), 100) * 4 + MA(ROR(C, 195), 130) +
                                    MA(ROR(C, 265), 130) * 2 + MA(ROR(C, 390), 130) * 3 + MA(ROR(C, 530), 195) * 4) * 100 / 2485; SpecK.Name = "SpecK"; SpecK.SetAttrs("ColorGreen");

			FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("ColorBlack");
            FormulaData SpecKMA2 = MA(MA(SpecK, N2), N3); SpecKMA2.Name = "SpecKMA2"; SpecKMA2.SetAttrs("ColorBlue");
            FormulaData SpecKMA1 = MA(SpecK, N1); SpecKMA1.Name = "SpecKMA1"; SpecKMA1.SetAttrs("ColorRed");

            // UZ sits 1.3185 standard deviations above the 34-bar mean of SpecK; with a mean of 5
            // and a deviation of 2 it is 5 + 1.3185 × 2 = 7.637.
            FormulaData UZ = MA(SpecK, 34) + 1.3185 * STD(SpecK, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(SpecK, 34) - 1.3185 * STD(SpecK, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // The event is CROSS with UZ as the first series and SpecK as the second, and it
            // carries the name Event, the same text LongName returns.
            FormulaData Buy = CROSS(UZ, SpecK); Buy.Name = "Event";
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
