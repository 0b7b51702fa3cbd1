/*
 * Builds the same ten-length agreement score as the fixed-level variant, but flags when the score
 * drops through its own MA instead of through a constant. For each length n from 3 to 30 in steps
 * of 3, Run compares LRC(C, n) with MA(C, n) both ways. It then derives Long and Short series from
 * the BARSSINCE counts of those two conditions. The ten Long series, summed and scaled by 10, form
 * Total. TotalA applies MA to Total, and CROSSBELOW of Total against TotalA is the only series
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
    /// <summary>
    /// Lists the formula under the "HK" category via UserCategoryAttribute.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_3_Thru_30_XBS : FormulaBase
    {
        /// <summary>
        /// Returns the same text as the Name set on the returned series.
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
        /// The statements form a chain: each Long series feeds Total, Total feeds TotalA, and both
        /// feed Event, so Event must stay last.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before the first expression that uses C.
            DataProvider = DP;
            // Length-3 block: A5 and B5 test LRC(C, 3) against MA(C, 3) in opposite directions, so
            // a bar where they are equal satisfies neither.
            FormulaData result = LRC(C, 3) > MA(C, 3);
            result.Name = "A5";
            FormulaData result2 = LRC(C, 3) < MA(C, 3);
            result2.Name = "B5";
            // Long5 is true where BARSSINCE(A5) is below BARSSINCE(B5), and Short5 where it is
            // above. Equal counts make both false.
            FormulaData result3 = BARSSINCE(result) < BARSSINCE(result2);
            result3.Name = "Long5";
            result3.SetAttrs("ColorGreen");
            FormulaData result4 = BARSSINCE(result) > BARSSINCE(result2);
            result4.Name = "Short5";
            result4.SetAttrs("ColorRed");
            // The remaining blocks repeat this pattern at lengths 6, 9 and so on up to 30. Only
            // their Long series are added into Total.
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
            // Length-30 block, whose Long50 is the last term summed into Total.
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
            // Ten Long terms times 10. If each is 1 or 0, Total runs from 0 to 100. For example,
            // seven lengths holding Long gives 7 × 10 = 70.
            FormulaData result41 = (result3 + result7 + result11 + result15 + result19 + result23 + result27 + result31 + result35 + result39) * (FormulaData)10d;
            result41.Name = "Total";
            result41.SetAttrs("Width2,ColorBlack");
            // TotalA applies MA to Total with length 3. Event reads it below, so it must be built
            // before that line.
            FormulaData result42 = MA(result41, 3);
            result42.Name = "TotalA";
            result42.SetAttrs("Width2,ColorRed");
            // Event passes Total and TotalA to CROSSBELOW. The reference here is derived from
            // Total itself, so it shifts as Total changes instead of staying at one level.
            FormulaData result43 = CROSSBELOW(result41, result42);
            result43.Name = "Event";
            result43.SetAttrs("ColorRed");
            // Only Event is packaged, with an empty string as the second argument. Total, TotalA
            // and the per-length series do not reach the caller.
            FormulaData[] resultGroup = new FormulaData[1] { result43 };
            return new FormulaPackage(resultGroup, "");
        }
    }
}
