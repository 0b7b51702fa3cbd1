/*
 * Computes a weighted EMA-spread oscillator OST of the close and returns one Event series, which
 * tests the upper 34-bar zone band against OST. Run binds the provider, builds OST, then builds
 * OST's state flags, its N-bar average and its deviation bands, and packs only Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Guppy_MMA_XBUZ : FormulaBase
    {
        /// <summary>
        /// Run reads this as the length of OSTAvg. Its value comes from the "N" parameter
        /// registered in the constructor.
        /// </summary>
        public double N;
        public HK_Guppy_MMA_XBUZ()
            : base()
        {
            AddParam("N", "5", "2", "100");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be bound first, because CLOSE and every indicator call below draw
            // on it.
            DataProvider = DP;

            FormulaData OS1 = EMA(CLOSE, 3) - EMA(CLOSE, 30); OS1.Name = "OS1";
            FormulaData OS2 = EMA(CLOSE, 5) - EMA(CLOSE, 35); OS2.Name = "OS2";
            FormulaData OS3 = EMA(CLOSE, 8) - EMA(CLOSE, 40); OS3.Name = "OS3";
            FormulaData OS4 = EMA(CLOSE, 10) - EMA(CLOSE, 45); OS4.Name = "OS4";
            FormulaData OS5 = EMA(CLOSE, 12) - EMA(CLOSE, 50); OS5.Name = "OS5";
            FormulaData OS6 = EMA(CLOSE, 15) - EMA(CLOSE, 60); OS6.Name = "OS6";

            // Each OSk is a short EMA minus a longer one. The six spreads are weighted 1 to 6 and
            // divided by 21, their weight total, then passed through two 2-bar moving averages.
            FormulaData OST = MA(MA(((OS1) + OS2 * 2 + OS3 * 3 + OS4 * 4 + OS5 * 5 + OS6 * 6) / 21, 2), 2); OST.Name = "OST";

            FormulaData Con1 = (OST >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (OST < 0); Con2.Name = "Con2";
            // REF(OST, 1) is the prior bar's OST, so Con3 means rising and Con4 means falling. A
            // flat bar sets neither.
            FormulaData Con3 = (OST > REF(OST, 1)); Con3.Name = "Con3";
            FormulaData Con4 = (OST < REF(OST, 1)); Con4.Name = "Con4";

            // On each bar, at most one of these four flags is 1, chosen by the sign and direction
            // of OST.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData OSTAvg = MA(OST, N); OSTAvg.Name = "OSTAvg"; OSTAvg.SetAttrs("ColorBlue");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");

            // UpperZone sits 1.3185 standard deviations of OST above its 34-bar mean. For example,
            // a mean of 0.5 and a deviation of 1 give 1.8185.
            FormulaData UpperZone = MA(OST, 34) + 1.318500 * STD(OST, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("colorViolet");
            FormulaData LowerZone = MA(OST, 34) - 1.318500 * STD(OST, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("colorViolet");
            // Event tests UpperZone against OST rather than against OSTAvg, so it depends on OST
            // and its 34-bar statistics alone.
            FormulaData Event = CROSS(UpperZone, OST); Event.Name = "Event";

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
