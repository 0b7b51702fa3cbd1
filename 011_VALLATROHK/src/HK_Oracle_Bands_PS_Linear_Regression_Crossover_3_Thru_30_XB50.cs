/*
 * Scores how many of ten lookback lengths, 3 through 30 in steps of 3, agree on one side, and
 * flags when that score drops through a fixed level. For each length n, Run builds two opposing
 * conditions from LRC(C, n) and MA(C, n). It then builds a Long and a Short series by comparing
 * the BARSSINCE counts of those two conditions. The ten Long series are summed and scaled into
 * Total, and TotalA applies MA to Total. The one series handed back, Event, is CROSSBELOW of Total
 * against the constant 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
    /// <summary>
    /// Places the formula under the "HK" category through the platform's UserCategoryAttribute.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_3_Thru_30_XB50 : FormulaBase
    {
        /// <summary>
        /// Returns the same text as the Name given to the series that Run returns, so the display
        /// name and the output series match.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Each block relies on series built above it, so the statement order matters: Total needs
        /// all ten Long series, and Event needs Total.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any expression below is evaluated,
            // so C and the helper calls all come after this assignment.
            DataProvider = DP;
            // Length-3 block: A5 and B5 test LRC(C, 3) against MA(C, 3) in opposite directions, so
            // on a bar where the two are equal neither condition holds.
            FormulaData result = LRC(C, 3) > MA(C, 3);
            result.Name = "A5";
            FormulaData result2 = LRC(C, 3) < MA(C, 3);
            result2.Name = "B5";
            // Long5 holds where BARSSINCE(A5) is smaller than BARSSINCE(B5), and Short5 holds
            // where it is larger. Equal counts leave both false, so the pair need not cover every
            // bar.
            FormulaData result3 = BARSSINCE(result) < BARSSINCE(result2);
            result3.Name = "Long5";
            result3.SetAttrs("ColorGreen");
            FormulaData result4 = BARSSINCE(result) > BARSSINCE(result2);
            result4.Name = "Short5";
            result4.SetAttrs("ColorRed");
            // Each later block repeats the length-3 pattern with the length raised by 3, ending at
            // 30 for A50 and B50. Only the Long series of each block are added into Total.
            FormulaData result5 = LRC(C, 6) > MA(C, 6);
            result5.Name = "A10";
            FormulaData result6 = LRC(C, 6) < MA(C, 6);
            result6.Name = "b10";
            FormulaData result7 = BARSSINCE(result5) < BARSSINCE(result6);
            result7.Name = "Long10";
            result7.SetAttrs("ColorGreen");
            FormulaData result8 = BARSSINCE(result5) > BARSSINCE(result6);
            result8.Name = "Short10";
            result8.SetAttrs("ColorRed");
            FormulaData result9 = LRC(C, 9) > MA(C, 9);
            result9.Name = "A15";
            FormulaData result10 = LRC(C, 9) < MA(C, 9);
            result10.Name = "b15";
            FormulaData result11 = BARSSINCE(result9) < BARSSINCE(result10);
            result11.Name = "Long15";
            result11.SetAttrs("ColorGreen");
            FormulaData result12 = BARSSINCE(result9) > BARSSINCE(result10);
            result12.Name = "Short15";
            result12.SetAttrs("ColorRed");
            FormulaData result13 = LRC(C, 12) > MA(C, 12);
            result13.Name = "A20";
            FormulaData result14 = LRC(C, 12) < MA(C, 12);
            result14.Name = "b20";
            FormulaData result15 = BARSSINCE(result13) < BARSSINCE(result14);
            result15.Name = "Long20";
            result15.SetAttrs("ColorGreen");
            FormulaData result16 = BARSSINCE(result13) > BARSSINCE(result14);
            result16.Name = "Short20";
            result16.SetAttrs("ColorRed");
            FormulaData result17 = LRC(C, 15) > MA(C, 15);
            result17.Name = "A25";
            FormulaData result18 = LRC(C, 15) < MA(C, 15);
            result18.Name = "B25";
            FormulaData result19 = BARSSINCE(result17) < BARSSINCE(result18);
            result19.Name = "Long25";
            result19.SetAttrs("ColorGreen");
            FormulaData result20 = BARSSINCE(result17) > BARSSINCE(result18);
            result20.Name = "Short25";
            result20.SetAttrs("ColorRed");
            FormulaData result21 = LRC(C, 18) > MA(C, 18);
            result21.Name = "A30";
            FormulaData result22 = LRC(C, 18) < MA(C, 18);
            result22.Name = "b30";
            FormulaData result23 = BARSSINCE(result21) < BARSSINCE(result22);
            result23.Name = "Long30";
            result23.SetAttrs("ColorGreen");
            FormulaData result24 = BARSSINCE(result21) > BARSSINCE(result22);
            result24.Name = "Short30";
            result24.SetAttrs("ColorRed");
            FormulaData result25 = LRC(C, 21) > MA(C, 21);
            result25.Name = "A35";
            FormulaData result26 = LRC(C, 21) < MA(C, 21);
            result26.Name = "b35";
            FormulaData result27 = BARSSINCE(result25) < BARSSINCE(result26);
            result27.Name = "Long35";
            result27.SetAttrs("ColorGreen");
            FormulaData result28 = BARSSINCE(result25) > BARSSINCE(result26);
            result28.Name = "Short35";
            result28.SetAttrs("ColorRed");
            FormulaData result29 = LRC(C, 24) > MA(C, 24);
            result29.Name = "A40";
            FormulaData result30 = LRC(C, 24) < MA(C, 24);
            result30.Name = "b40";
            FormulaData result31 = BARSSINCE(result29) < BARSSINCE(result30);
            result31.Name = "Long40";
            result31.SetAttrs("ColorGreen");
            FormulaData result32 = BARSSINCE(result29) > BARSSINCE(result30);
            result32.Name = "Short40";
            result32.SetAttrs("ColorRed");
            FormulaData result33 = LRC(C, 27) > MA(C, 27);
            result33.Name = "A45";
            FormulaData result34 = LRC(C, 27) < MA(C, 27);
            result34.Name = "B45";
            FormulaData result35 = BARSSINCE(result33) < BARSSINCE(result34);
            result35.Name = "Long45";
            result35.SetAttrs("ColorGreen");
            FormulaData result36 = BARSSINCE(result33) > BARSSINCE(result34);
            result36.Name = "Short45";
            result36.SetAttrs("ColorRed");
            // Last and longest block, length 30, whose Long50 is the tenth term of Total.
            FormulaData result37 = LRC(C, 30) > MA(C, 30);
            result37.Name = "A50";
            FormulaData result38 = LRC(C, 30) < MA(C, 30);
            result38.Name = "B50";
            FormulaData result39 = BARSSINCE(result37) < BARSSINCE(result38);
            result39.Name = "Long50";
            result39.SetAttrs("ColorGreen");
            FormulaData result40 = BARSSINCE(result37) > BARSSINCE(result38);
            result40.Name = "Short50";
            result40.SetAttrs("ColorRed");
            // Total adds the ten Long series and multiplies by 10. If each Long value is 1 where
            // true and 0 otherwise, Total spans 0 to 100. For example, Long true at lengths 3, 6
            // and 9 only gives 3 × 10 = 30.
            FormulaData result41 = (result3 + result7 + result11 + result15 + result19 + result23 + result27 + result31 + result35 + result39) * (FormulaData)10d;
            result41.Name = "Total";
            result41.SetAttrs("Width2,ColorBlack");
            // TotalA applies MA to Total with length 3 and gets its own width and colour
            // attributes.
            FormulaData result42 = MA(result41, 3);
            result42.Name = "TotalA";
            result42.SetAttrs("Width2,ColorRed");
            // Event passes Total and the fixed level 50 to CROSSBELOW. On the 0 to 100 scale
            // above, 50 matches exactly five of the ten Long series holding.
            FormulaData result43 = CROSSBELOW(result41, (FormulaData)50d);
            result43.Name = "Event";
            result43.SetAttrs("ColorRed");
            // Only Event goes into the package, with an empty string as the second argument. The
            // other series are named and styled but are not part of what Run returns.
            FormulaData[] resultGroup = new FormulaData[1] { result43 };
            return new FormulaPackage(resultGroup, "");
        }
    }
}
