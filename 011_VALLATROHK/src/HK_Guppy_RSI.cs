/*
 * Draws an oscillator B made of weighted fast-minus-slow RSI spreads of the close. B is split into
 * four colored pieces by sign and direction and shown with a signal line, a zero line, two
 * deviation bands and shaded fills. Run computes everything from the bound provider in one pass.
 * Every returned output except the zero line derives from B, and the SN field sets the signal
 * line's length.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Guppy_RSI : FormulaBase
    {
        /// <summary>
        /// This is the length of the signal average in Run. It is filled from the "SN" parameter
        /// registered below and is not assigned here.
        /// </summary>
        public double SN;
        public HK_Guppy_RSI()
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

            // Weights 1 to 5 total 15, so the division yields a weighted mean of the spreads. If
            // all five are 3, the result is (3+6+9+12+15)/15 = 3. Two 2-bar averages then smooth
            // it.
            FormulaData B = MA(MA(((RS1 + RS2 + RS3 + RS4 + RS5) / 15), 2), 2); B.Name = "B";
            FormulaData Signal = MA(B, SN); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");

            FormulaData Con1 = (B >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (B < 0); Con2.Name = "Con2";
            // Con3 and Con4 compare B with its prior bar, so both are false when B is unchanged.
            FormulaData Con3 = (B > REF(B, 1)); Con3.Name = "Con3";
            FormulaData Con4 = (B < REF(B, 1)); Con4.Name = "Con4";

            // These pieces carry B itself rather than 1, so each one draws B's value on bars in
            // its state and zero elsewhere. At most one piece is nonzero per bar, and none is when
            // B equals its previous value.
            FormulaData BullRise = IF(Con1 & Con3, B, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, B, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, B, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, B, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");

            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");

            // The bands sit at the 34-bar mean of B plus or minus 1.3185 times its 34-bar standard
            // deviation.
            FormulaData UZ = MA(B, 34) + 1.318500 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(B, 34) - 1.318500 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            // Each fill is built from one colored piece against zero and gets its own brush.
            FormulaData AreaBullRise = FILLRGN(1, BullRise, 0); AreaBullRise.SetAttrs("Brush#5000FF00");
            FormulaData AreaBullFall = FILLRGN(1, BullFall, 0); AreaBullFall.SetAttrs("Brush#50006400");
            FormulaData AreaBearRise = FILLRGN(1, BearRise, 0); AreaBearRise.SetAttrs("Brush#508B0000");
            FormulaData AreaBearFall = FILLRGN(1, BearFall, 0); AreaBearFall.SetAttrs("Brush#50FF0000");

            // B itself is not returned. It appears only through the four colored pieces and their
            // fills.
            return new FormulaPackage(new FormulaData[] { Signal, BullRise, BullFall, BearFall, BearRise, ZeroLine, UZ, LZ, AreaBullRise, AreaBullFall, AreaBearRise, AreaBearFall }, "");
        }

        public override string LongName
        {
            get { return ("OSC"); }
        }

        public override string Description
        {
            get { return (""); }
        }
    }
}
