/*
 * Flags bars where a weighted RSI-spread oscillator B enters the negative-and-falling state
 * directly from a non-negative bar, and returns that single Event series. Run computes B from five
 * RSI differences of the close and turns its sign and slope into 0/1 flags. It then combines the
 * BearFall switch with the prior bar's bull flags.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Guppy_RSI_BearFall_XB0 : FormulaBase
    {
        /// <summary>
        /// Run reads this as the length of Signal. Its value comes from the "SN" parameter
        /// registered in the constructor.
        /// </summary>
        public double SN;
        public HK_Guppy_RSI_BearFall_XB0()
            : base()
        {
            AddParam("SN", "10", "3", "100");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData RS1 = (RSI(C, 3) - RSI(C, 12)); RS1.Name = "RS1";
            FormulaData RS2 = 2 * (RSI(C, 5) - RSI(C, 20)); RS2.Name = "RS2";
            FormulaData RS3 = 3 * (RSI(C, 8) - RSI(C, 32)); RS3.Name = "RS3";
            FormulaData RS4 = 4 * (RSI(C, 13) - RSI(C, 52)); RS4.Name = "RS4";
            FormulaData RS5 = 5 * (RSI(C, 21) - RSI(C, 84)); RS5.Name = "RS5";

            // The spreads are weighted 1 to 5 and divided by their total of 15, then smoothed
            // twice with 2-bar averages.
            FormulaData B = MA(MA(((RS1 + RS2 + RS3 + RS4 + RS5) / 15), 2), 2); B.Name = "B";
            FormulaData Signal = MA(B, SN); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");

            FormulaData Con1 = (B >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (B < 0); Con2.Name = "Con2";
            FormulaData Con3 = (B > REF(B, 1)); Con3.Name = "Con3";
            FormulaData Con4 = (B < REF(B, 1)); Con4.Name = "Con4";

            // Each flag is 1 only for its own sign-and-slope combination. A bar where B equals its
            // previous value sets none of them.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");

            FormulaData UZ = MA(B, 34) + 1.318500 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(B, 34) - 1.318500 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            // The second term requires the prior bar to have had B >= 0 and not flat, so the event
            // marks a fall across zero. For example, B going 0.1, 0.4, -0.2 gives BullRise 1 on
            // the middle bar and BearFall 1 on the last, so the last bar fires. B going -0.1, -0.3
            // does not fire, because the prior bar is negative.
            FormulaData Event = CROSS(BearFall, 0.50) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0); Event.Name = "Event";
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
