/*
 * Draws a price band ladder around a 60-bar average of typical price (H+L+C)/3, which is shifted
 * back one bar. Twenty bands sit above it and twenty below, each one PCT fraction of that average
 * further out. Two shorter averages of typical price (15 and 3 bars, also shifted one bar) are
 * drawn too, plus a one-bar lag of the 3-bar line. The space between the 3-bar line and its lag is
 * shaded one colour when the line is rising or flat and another when it is falling. Run builds
 * every series from the provider it receives, hides their value text and returns them all in one
 * package.
 */
using JalveVel.Edge.Scripting;
using System.Drawing;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dot_Ladder : FormulaBase
    {
        /// <summary>
        /// Fractional step between neighbouring rungs: band k sits at MD times (1 ± k·PCT), so with
        /// 0.02 each rung is 2% of MD away from the next.
        /// </summary>
        public double PCT;


        /// <summary>
        /// Declares the single user parameter, Pct, as a DOUBLE; its type matches the PCT field
        /// that scales every band.
        /// </summary>
        public HK_PL_Dot_Ladder()
            : base()
        {
            // The numeric settings are given as strings, and the fourth argument is empty.
            base.AddParam("Pct", "0.02", "0.005", "0.1", "", FormulaParamType.DOUBLE);

        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Every price series below is read after this assignment, so it has to stay ahead of
            // the H, L and C references.
            this.DataProvider = DP;

            // REF(..., 1) shifts the average back by one bar. Each bar therefore shows the 60-bar
            // typical-price average as it stood on the previous bar, and MD is the centre every
            // band multiplies.
            FormulaData MD = REF(MA((H + L + C) / 3, 60), 1);
            MD.Name = "MD";
            MD.SetAttrs("width3,ColorBlue");

            // Same shifted typical-price average as MD, but over 15 bars, so it follows price more
            // closely than MD.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // A 3-bar version that reacts fastest. Its direction is read by comparing it with DD1
            // below.
            FormulaData DD = REF(MA((H + L + C) / 3, 3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width3,ColorLime");

            // DD moved back one more bar, so at each bar DD1 holds the value DD had on the bar
            // before.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width3,ColorDarkGreen");

            // Shades between DD and DD1 on bars where DD is not below its previous value. A bar
            // where the two are equal therefore takes this brush, not the falling one.
            FormulaData DD_FILL1 = FILLRGN(DD >= DD1, DD, DD1);
            DD_FILL1.SetAttrs("Brush#FF7FFF00");

            // The strict < is the complement of the >= above, so each bar with a falling 3-bar
            // line gets this darker brush instead.
            FormulaData DD_FILL2 = FILLRGN(DD < DD1, DD, DD1);
            DD_FILL2.SetAttrs("Brush#FF228822");

            // Worked example: with MD = 100 and PCT = 0.02, MDp1 = 102 and MDn1 = 98. The next
            // rung pair lands at 104 and 96.
            FormulaData MDp1 = MD * (1 + PCT);
            MDp1.Name = "MDp1";
            MDp1.SetAttrs("ColorGray");

            FormulaData MDn1 = MD * (1 - PCT);
            MDn1.Name = "MDn1";
            MDn1.SetAttrs("ColorOrange");

            FormulaData MDp2 = MD * (1 + 2 * PCT);
            MDp2.Name = "MDp2";
            MDp2.SetAttrs(" ColorGray");

            FormulaData MDn2 = MD * (1 - 2 * PCT);
            MDn2.Name = "MDn2";
            MDn2.SetAttrs(" ColorOrange");

            FormulaData MDp3 = MD * (1 + 3 * PCT);
            MDp3.Name = "MDp3";
            MDp3.SetAttrs(" ColorGray");

            FormulaData MDn3 = MD * (1 - 3 * PCT);
            MDn3.Name = "MDn3";
            MDn3.SetAttrs(" ColorOrange");

            FormulaData MDp4 = MD * (1 + 4 * PCT);
            MDp4.Name = "MDp4";
            MDp4.SetAttrs(" ColorGray");

            FormulaData MDn4 = MD * (1 - 4 * PCT);
            MDn4.Name = "MDn4";
            MDn4.SetAttrs(" ColorOrange");

            FormulaData MDp5 = MD * (1 + 5 * PCT);
            MDp5.Name = "MDp5";
            MDp5.SetAttrs(" ColorGray");

            FormulaData MDn5 = MD * (1 - 5 * PCT);
            MDn5.Name = "MDn5";
            MDn5.SetAttrs(" ColorOrange");

            FormulaData MDp6 = MD * (1 + 6 * PCT);
            MDp6.Name = "MDp6";
            MDp6.SetAttrs(" ColorGray");

            FormulaData MDn6 = MD * (1 - 6 * PCT);
            MDn6.Name = "MDn6";
            MDn6.SetAttrs(" ColorOrange");

            FormulaData MDp7 = MD * (1 + 7 * PCT);
            MDp7.Name = "MDp7";
            MDp7.SetAttrs(" ColorGray");

            FormulaData MDn7 = MD * (1 - 7 * PCT);
            MDn7.Name = "MDn7";
            MDn7.SetAttrs(" ColorOrange");

            FormulaData MDp8 = MD * (1 + 8 * PCT);
            MDp8.Name = "MDp8";
            MDp8.SetAttrs(" ColorGray");

            FormulaData MDn8 = MD * (1 - 8 * PCT);
            MDn8.Name = "MDn8";
            MDn8.SetAttrs(" ColorOrange");

            FormulaData MDp9 = MD * (1 + 9 * PCT);
            MDp9.Name = "MDp9";
            MDp9.SetAttrs(" ColorGray");

            FormulaData MDn9 = MD * (1 - 9 * PCT);
            MDn9.Name = "MDn9";
            MDn9.SetAttrs(" ColorOrange");

            // The tenth rung pair is 10·PCT from MD; at PCT 0.02 that is MD·1.2 above and MD·0.8
            // below.
            FormulaData MDp10 = MD * (1 + 10 * PCT);
            MDp10.Name = "MDp10";
            MDp10.SetAttrs(" ColorGray");

            FormulaData MDn10 = MD * (1 - 10 * PCT);
            MDn10.Name = "MDn10";
            MDn10.SetAttrs(" ColorOrange");

            FormulaData MDp11 = MD * (1 + 11 * PCT);
            MDp11.Name = "MDp11";
            MDp11.SetAttrs(" ColorGray");

            FormulaData MDn11 = MD * (1 - 11 * PCT);
            MDn11.Name = "MDn11";
            MDn11.SetAttrs(" ColorOrange");

            FormulaData MDp12 = MD * (1 + 12 * PCT);
            MDp12.Name = "MDp12";
            MDp12.SetAttrs(" ColorGray");

            FormulaData MDn12 = MD * (1 - 12 * PCT);
            MDn12.Name = "MDn12";
            MDn12.SetAttrs(" ColorOrange");

            FormulaData MDp13 = MD * (1 + 13 * PCT);
            MDp13.Name = "MDp13";
            MDp13.SetAttrs(" ColorGray");

            FormulaData MDn13 = MD * (1 - 13 * PCT);
            MDn13.Name = "MDn13";
            MDn13.SetAttrs(" ColorOrange");

            FormulaData MDp14 = MD * (1 + 14 * PCT);
            MDp14.Name = "MDp14";
            MDp14.SetAttrs(" ColorGray");

            FormulaData MDn14 = MD * (1 - 14 * PCT);
            MDn14.Name = "MDn14";
            MDn14.SetAttrs(" ColorOrange");

            FormulaData MDp15 = MD * (1 + 15 * PCT);
            MDp15.Name = "MDp15";
            MDp15.SetAttrs(" ColorGray");

            FormulaData MDn15 = MD * (1 - 15 * PCT);
            MDn15.Name = "MDn15";
            MDn15.SetAttrs(" ColorOrange");

            FormulaData MDp16 = MD * (1 + 16 * PCT);
            MDp16.Name = "MDp16";
            MDp16.SetAttrs(" ColorGray");

            FormulaData MDn16 = MD * (1 - 16 * PCT);
            MDn16.Name = "MDn16";
            MDn16.SetAttrs(" ColorOrange");

            FormulaData MDp17 = MD * (1 + 17 * PCT);
            MDp17.Name = "MDp17";
            MDp17.SetAttrs(" ColorGray");

            FormulaData MDn17 = MD * (1 - 17 * PCT);
            MDn17.Name = "MDn17";
            MDn17.SetAttrs(" ColorOrange");

            FormulaData MDp18 = MD * (1 + 18 * PCT);
            MDp18.Name = "MDp18";
            MDp18.SetAttrs(" ColorGray");

            FormulaData MDn18 = MD * (1 - 18 * PCT);
            MDn18.Name = "MDn18";
            MDn18.SetAttrs(" ColorOrange");

            FormulaData MDp19 = MD * (1 + 19 * PCT);
            MDp19.Name = "MDp19";
            MDp19.SetAttrs(" ColorGray");

            FormulaData MDn19 = MD * (1 - 19 * PCT);
            MDn19.Name = "MDn19";
            MDn19.SetAttrs(" ColorOrange");

            FormulaData MDp20 = MD * (1 + 20 * PCT);
            MDp20.Name = "MDp20";
            MDp20.SetAttrs(" ColorGray");

            // The lowest rung is MD·(1 − 20·PCT). At PCT 0.02 it is MD·0.6, at PCT 0.05 it reaches
            // zero, and any larger PCT puts it below zero.
            FormulaData MDn20 = MD * (1 - 20 * PCT);
            MDn20.Name = "MDn20";
            MDn20.SetAttrs(" ColorOrange");


            // Turns off the value text for each plotted line, all forty bands included. The two
            // fill series are not passed here.
            SETTEXTVISIBLE(MD, false);
            SETTEXTVISIBLE(WD, false);
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(MDp1, false);
            SETTEXTVISIBLE(MDn1, false);
            SETTEXTVISIBLE(MDp2, false);
            SETTEXTVISIBLE(MDn2, false);
            SETTEXTVISIBLE(MDp3, false);
            SETTEXTVISIBLE(MDn3, false);
            SETTEXTVISIBLE(MDp4, false);
            SETTEXTVISIBLE(MDn4, false);
            SETTEXTVISIBLE(MDp5, false);
            SETTEXTVISIBLE(MDn5, false);
            SETTEXTVISIBLE(MDp6, false);
            SETTEXTVISIBLE(MDn6, false);
            SETTEXTVISIBLE(MDp7, false);
            SETTEXTVISIBLE(MDn7, false);
            SETTEXTVISIBLE(MDp8, false);
            SETTEXTVISIBLE(MDn8, false);
            SETTEXTVISIBLE(MDp9, false);
            SETTEXTVISIBLE(MDn9, false);
            SETTEXTVISIBLE(MDp10, false);
            SETTEXTVISIBLE(MDn10, false);
            SETTEXTVISIBLE(MDp11, false);
            SETTEXTVISIBLE(MDn11, false);
            SETTEXTVISIBLE(MDp12, false);
            SETTEXTVISIBLE(MDn12, false);
            SETTEXTVISIBLE(MDp13, false);
            SETTEXTVISIBLE(MDn13, false);
            SETTEXTVISIBLE(MDp14, false);
            SETTEXTVISIBLE(MDn14, false);
            SETTEXTVISIBLE(MDp15, false);
            SETTEXTVISIBLE(MDn15, false);
            SETTEXTVISIBLE(MDp16, false);
            SETTEXTVISIBLE(MDn16, false);
            SETTEXTVISIBLE(MDp17, false);
            SETTEXTVISIBLE(MDn17, false);
            SETTEXTVISIBLE(MDp18, false);
            SETTEXTVISIBLE(MDn18, false);
            SETTEXTVISIBLE(MDp19, false);
            SETTEXTVISIBLE(MDn19, false);
            SETTEXTVISIBLE(MDp20, false);
            SETTEXTVISIBLE(MDn20, false);

            // Series are packed in this order: the four average lines, the two fills, then the
            // bands in plus/minus pairs from rung 1 to rung 20. The second argument is an empty
            // string.
            return new FormulaPackage(new FormulaData[]{
            MD,WD,DD,DD1,DD_FILL1,DD_FILL2,
            MDp1,MDn1,MDp2,MDn2,MDp3,MDn3,
            MDp4,MDn4,MDp5,MDn5,MDp6,MDn6,
            MDp7,MDn7,MDp8,MDn8,MDp9,MDn9,
            MDp10,MDn10,MDp11,MDn11,MDp12,MDn12,
            MDp13,MDn13,MDp14,MDn14,MDp15,MDn15,
            MDp16,MDn16,MDp17,MDn17,MDp18,MDn18,
            MDp19,MDn19,MDp20,MDn20
            }, "");

        }

        /// <summary>
        /// Name returned for this formula is the fixed text "Price".
        /// </summary>
        public override string LongName
        {
            get { return "Price"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
