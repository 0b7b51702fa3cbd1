/*
 * Builds an oscillator from twelve exponential moving averages of the close, with periods from 3
 * to 60. Per bar, it counts how many averages sit at or above every longer one, and how many sit
 * at or above every shorter one. It plots half the difference between the two counts as Str,
 * alongside Str's previous-bar value. Shaded regions mark the gap between the two lines and the
 * side of zero they are on. Bands at 1.3185 standard deviations around Str's 34-bar moving average
 * complete the plot.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Guppy_Strength : FormulaBase
    {
        public HK_Guppy_Strength( ) { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that CLOSE and the helper functions below
            // read from this provider.
            DataProvider = DP;

            // The comparisons below depend on this order, shortest period to longest.
            FormulaData X3  = EMA(CLOSE, 3);
            X3.Name = "X3";
            FormulaData X5  = EMA(CLOSE, 5);
            X5.Name = "X5";
            FormulaData X8  = EMA(CLOSE, 8);
            X8.Name = "X8";
            FormulaData X10 = EMA(CLOSE, 10);
            X10.Name = "X10";
            FormulaData X12 = EMA(CLOSE, 12);
            X12.Name = "X12";
            FormulaData X15 = EMA(CLOSE, 15);
            X15.Name = "X15";
            FormulaData X30 = EMA(CLOSE, 30);
            X30.Name = "X30";
            FormulaData X35 = EMA(CLOSE, 35);
            X35.Name = "X35";
            FormulaData X40 = EMA(CLOSE, 40);
            X40.Name = "X40";
            FormulaData X45 = EMA(CLOSE, 45);
            X45.Name = "X45";
            FormulaData X50 = EMA(CLOSE, 50);
            X50.Name = "X50";
            FormulaData X60 = EMA(CLOSE, 60);
            X60.Name = "X60";

            // LONG COMPARISONS
            FormulaData Cu1 = X3 >= MAX(X5, MAX(X8, MAX(X10, MAX(X12, MAX(X15, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, X60))))))))));
            // Cu1 holds where the 3-period average is at or above the largest of all eleven longer
            // ones; each later Cu drops the shortest average and repeats the test.
            Cu1.Name = "Cu1";
            FormulaData Cu2 = X5 >= MAX(X8, MAX(X10, MAX(X12, MAX(X15, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, X60)))))))));
            Cu2.Name = "Cu2";
            FormulaData Cu3 = X8 >= MAX(X10, MAX(X12, MAX(X15, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, X60))))))));
            Cu3.Name = "Cu3";
            FormulaData Cu4 = X10 >= MAX(X12, MAX(X15, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, X60)))))));
            Cu4.Name = "Cu4";
            FormulaData Cu5 = X12 >= MAX(X15, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, X60))))));
            Cu5.Name = "Cu5";
            FormulaData Cu6 = X15 >= MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, X60)))));
            Cu6.Name = "Cu6";
            FormulaData Cu7 = X30 >= MAX(X35, MAX(X40, MAX(X45, MAX(X50, X60))));
            Cu7.Name = "Cu7";
            FormulaData Cu8 = X35 >= MAX(X40, MAX(X45, MAX(X50, X60)));
            Cu8.Name = "Cu8";
            FormulaData Cu9 = X40 >= MAX(X45, MAX(X50, X60));
            Cu9.Name = "Cu9";
            FormulaData Cu10 = X45 >= MAX(X50, X60);
            Cu10.Name = "Cu10";
            FormulaData Cu11 = X50 >= X60;
            Cu11.Name = "Cu11";

            // SHORT COMPARISONS
            FormulaData Cd1 = X60 >= MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))));
            Cd1.Name = "Cd1";
            // The Cd series mirror the Cu series: each tests one average against every shorter
            // one, starting from the 60-period average.
            FormulaData Cd2 = X50 >= MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))));
            Cd2.Name = "Cd2";
            FormulaData Cd3 = X45 >= MAX(X40, MAX(X35, MAX(X30, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))));
            Cd3.Name = "Cd3";
            FormulaData Cd4 = X40 >= MAX(X35, MAX(X30, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))));
            Cd4.Name = "Cd4";
            FormulaData Cd5 = X35 >= MAX(X30, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))));
            Cd5.Name = "Cd5";
            FormulaData Cd6 = X30 >= MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))));
            Cd6.Name = "Cd6";
            FormulaData Cd7 = X15 >= MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))));
            Cd7.Name = "Cd7";
            FormulaData Cd8 = X12 >= MAX(X10, MAX(X8, MAX(X5, X3)));
            Cd8.Name = "Cd8";
            FormulaData Cd9 = X10 >= MAX(X8, MAX(X5, X3));
            Cd9.Name = "Cd9";
            FormulaData Cd10 = X8 >= MAX(X5, X3);
            Cd10.Name = "Cd10";
            FormulaData Cd11 = X5 >= X3;
            Cd11.Name = "Cd11";

            // Sums the eleven comparison series into a per-bar count of 0 to 11.
            FormulaData Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11;
            Tup.Name = "Tup";
            FormulaData Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11;
            Tdn.Name = "Tdn";
            // The range is -5.5 to 5.5. With the averages strictly ordered 3 above 5 above ...
            // above 60, Tup = 11 and Tdn = 0, so Str = 5.5. When all the averages are equal, both
            // counts are 11 because the tests use >=, so Str = 0.
            FormulaData Str = 0.5 * (Tup - Tdn);
            Str.Name = "Str"; Str.SetAttrs("width2,ColorBlue");

            // STB is Str shifted back one bar, giving a signal line for the fills below.
            FormulaData STB = REF(Str, 1);
            STB.Name = "STB"; STB.SetAttrs("Width2,ColorBlack");

            // mx and mn take the per-bar upper and lower of the two lines, so the zero-side fills
            // cover both lines.
            FormulaData mx = MAX(Str, STB);
            mx.Name = "mx";
            FormulaData mn = MIN(Str, STB);
            mn.Name = "mn";

            // TRGN1 and TRGN2 shade the gap between Str and STB in different brushes, depending on
            // which line is higher. Where the two are equal, neither condition holds and neither
            // region is filled.
            FormulaData TRGN1 = FILLRGN(Str > STB, Str, STB);
            TRGN1.SetAttrs("Brush#6600FFFF");
            FormulaData TRGN2 = FILLRGN(Str < STB, Str, STB);
            TRGN2.SetAttrs("Brush#66FF00FF");
            // Drawn only when both lines are above zero (or, for TRGN4, both below), from the
            // nearer line to zero.
            FormulaData TRGN3 = FILLRGN(mn > 0, mn, 0);
            TRGN3.SetAttrs("Brush#250000FF");
            FormulaData TRGN4 = FILLRGN(mx < 0, mx, 0);
            TRGN4.SetAttrs("Brush#25FF0000");

            // The same 34-bar mean and deviation are used in both bands, so the bands are
            // symmetric around the mean.
            FormulaData UpperZone = MA(Str, 34) + 1.3185 * STD(Str, 34);
            UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("width2,colorBlack");
            FormulaData LowerZone = MA(Str, 34) - 1.3185 * STD(Str, 34);
            LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("width2,colorBlack");

            // The array order gives the order of the outputs; the empty string is passed as the
            // second argument.
            return new FormulaPackage(new FormulaData[] { Str, STB, TRGN1, TRGN2, TRGN3, TRGN4, UpperZone, LowerZone }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
