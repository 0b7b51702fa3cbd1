/*
 * Builds a weighted oscillator OST from six short-minus-long EMA spreads of the close and returns
 * one Event series, which tests OST against its own N-bar average. Run holds the whole
 * computation. It binds the data provider, derives OST, then derives the state flags, the average
 * and the zone bands from OST, and packs only Event into the result. The N field sets the length
 * of the average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Guppy_MMA_XBS : FormulaBase
    {
        /// <summary>
        /// Run reads this as the length of the OST average. It is never assigned here, and its
        /// value comes from the parameter registered as "N" in the constructor.
        /// </summary>
        public double N;
        public HK_Guppy_MMA_XBS()
            : base()
        {
            AddParam("N", "5", "2", "100");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is set before any series is built, since CLOSE and the indicator calls read
            // from the current provider.
            DataProvider = DP;

            FormulaData OS1 = EMA(CLOSE, 3) - EMA(CLOSE, 30); OS1.Name = "OS1";
            FormulaData OS2 = EMA(CLOSE, 5) - EMA(CLOSE, 35); OS2.Name = "OS2";
            FormulaData OS3 = EMA(CLOSE, 8) - EMA(CLOSE, 40); OS3.Name = "OS3";
            FormulaData OS4 = EMA(CLOSE, 10) - EMA(CLOSE, 45); OS4.Name = "OS4";
            FormulaData OS5 = EMA(CLOSE, 12) - EMA(CLOSE, 50); OS5.Name = "OS5";
            FormulaData OS6 = EMA(CLOSE, 15) - EMA(CLOSE, 60); OS6.Name = "OS6";

            // Weights 1 to 6 sum to 21, so dividing by 21 gives a weighted mean. If every spread
            // were 2, the sum would be 2+4+6+8+10+12 = 42, and 42/21 = 2. Two 2-bar averages then
            // smooth the result.
            FormulaData OST = MA(MA(((OS1) + OS2 * 2 + OS3 * 3 + OS4 * 4 + OS5 * 5 + OS6 * 6) / 21, 2), 2); OST.Name = "OST";

            // Con1 and Con2 split every bar by the sign of OST. Con3 and Con4 are both false when
            // OST equals its previous value.
            FormulaData Con1 = (OST >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (OST < 0); Con2.Name = "Con2";
            FormulaData Con3 = (OST > REF(OST, 1)); Con3.Name = "Con3";
            FormulaData Con4 = (OST < REF(OST, 1)); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData OSTAvg = MA(OST, N); OSTAvg.Name = "OSTAvg"; OSTAvg.SetAttrs("ColorBlue");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");

            // The band is the 34-bar mean of OST plus or minus 1.3185 standard deviations. With a
            // mean of 10 and a deviation of 2, it spans 7.363 to 12.637.
            FormulaData UpperZone = MA(OST, 34) + 1.318500 * STD(OST, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("colorViolet");
            FormulaData LowerZone = MA(OST, 34) - 1.318500 * STD(OST, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("colorViolet");
            // CROSS compares the N-bar average with OST, and this is the only series packed into
            // the result.
            FormulaData Event = CROSS(OSTAvg, OST); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return ("Event"); }
        }

        public override string Description
        {
            get { return (""); }
        }
    }
}
