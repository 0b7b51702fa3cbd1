/*
 * Builds a stochastic-style oscillator panel from ratios of the close minus a lowest low, divided
 * by a highest high minus a lowest low, times 100. Before smoothing, the IntN and NearN ratios
 * read 0 for a close at the range bottom and 100 at its top. The returned lines are the IntN ratio
 * smoothed over 5 bars, the NearN ratio smoothed over 2 bars and a four-bar variant, followed by
 * two constant shaded bands.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Dilbert_Market_Forecast : FormulaBase
    {
        public HK_Dilbert_Market_Forecast()
        {
            base.AddParam("IntN", "31", "0", "100", "", FormulaParamType.Int);
            base.AddParam("MomN", "5", "0", "100", "", FormulaParamType.Int);
            base.AddParam("NearN", "3", "0", "100", "", FormulaParamType.Int);
        }
        /// <summary>
        /// Run reads these as look-back lengths; the class never assigns them itself.
        /// </summary>
        public double INTN;
        public double MOMN;
        public double NEARN;

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData FormulaData1, FormulaData2, FormulaData3, FormulaData4, FormulaData5, FormulaData6, FormulaData7, FormulaData8, FormulaData9, FormulaData10, FormulaData11, FormulaData12, FormulaData13, FormulaData14, FormulaData15;

            FormulaData1 = CLOSE - LLV(LOW, INTN); FormulaData1.Name = "C1I";
            FormulaData2 = HHV(HIGH, INTN) - LLV(LOW, INTN); FormulaData2.Name = "C2I";
            FormulaData3 = MA(FormulaData1 / FormulaData2 * 100, 5);
            FormulaData3.Name = "FKI";
            FormulaData3.SetAttrs("width2,ColorGreen");

            FormulaData4 = CLOSE - LLV(LOW, NEARN); FormulaData4.Name = "C1N";
            FormulaData5 = HHV(HIGH, NEARN) - LLV(LOW, NEARN); FormulaData5.Name = "C2N";
            FormulaData6 = MA(FormulaData4 / FormulaData5 * 100, 2);
            FormulaData6.Name = "FKN";
            FormulaData6.SetAttrs("Width2,ColorBlue");

            FormulaData7 = CLOSE - LLV(LOW, MOMN); FormulaData7.Name = "C1M";
            FormulaData8 = HHV(HIGH, MOMN) - LLV(LOW, MOMN); FormulaData8.Name = "C2M";
            FormulaData9 = (FormulaData7 / FormulaData8 * 100); FormulaData9.Name = "FKM";

            // Min1 is the lower of the last two lows, while Min2 and Max1 span the last four lows
            // and highs.
            FormulaData10 = MIN(LOW, REF(LOW, 1)); FormulaData10.Name = "Min1";
            FormulaData11 = MIN(FormulaData10, MIN(REF(LOW, 2), REF(LOW, 3))); FormulaData11.Name = "Min2";
            FormulaData12 = MAX(HIGH, MAX(REF(HIGH, 1), MAX(REF(HIGH, 2), REF(HIGH, 3)))); FormulaData12.Name = "Max1";
            // Example: lows of 12, 11, 10 and 13 from the current bar back, a highest high of 20
            // and a close of 16 give (16 - 11) / (20 - 10) * 100 = 50.
            FormulaData13 = (CLOSE - FormulaData10) / (FormulaData12 - FormulaData11) * 100;
            FormulaData13.Name = "Mo";
            FormulaData13.SetAttrs("width2,ColorRed");

            // A constant condition of 1 fills between 0 and 20 on every bar, and the next fill
            // does the same between 80 and 100, shading the bottom and top fifth of the 0-100
            // scale.
            FormulaData14 = FILLRGN(1, 0, 20);
            FormulaData14.SetAttrs("Brush#20008000");

            FormulaData15 = FILLRGN(1, 80, 100);
            FormulaData15.SetAttrs("Brush#20800000");

            return new FormulaPackage(new FormulaData[] { FormulaData3, FormulaData6, FormulaData13, FormulaData14, FormulaData15 });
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
