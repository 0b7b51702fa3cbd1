/*
 * Builds one event series from ten Chande momentum readings on the close, using windows of 13, 26
 * and so on up to 130 bars. Each window's summed rises and falls form an oscillator between -100
 * and 100, which is then flagged 1 if non-negative and 0 otherwise. Ten times the flag count gives
 * a 0 to 100 score. Run returns only the series marking where that score crosses above 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_13_Thru_130_XA50 : FormulaBase
    {
        #region IFormulaControl Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, before C is read to build any series.
            DataProvider = DP;

            #region code

            // inc keeps the close's gain over the prior bar and dec keeps its loss, so on any bar
            // at most one is non-zero. For example, closes of 20 then 17 give inc 0 and dec 3.
            var inc = IF(C > REF(C, 1), C - REF(C, 1f), 0);
            inc.Name = "inc";
            var dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
            dec.Name = "dec";


            // Despite the suffix 5, this pair sums over 13 bars. Each following pair grows the
            // window by 13 bars, up to 130.
            var sumInc5 = SUM(inc, 13f);
            sumInc5.Name = "sumInc5";
            var sumDec5 = SUM(dec, 13f);
            sumDec5.Name = "sumDec5";
            // The difference of the sums is divided by their total and multiplied by 100. For
            // example, sumInc 12 and sumDec 36 give (12-36)/48*100 = -50. When both sums are 0,
            // dividing would fail, so the result is 0.
            var B5 = IF(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100f);
            B5.Name = "B5";



            var sumInc10 = SUM(inc, 26f);
            sumInc10.Name = "sumInc10";
            var sumDec10 = SUM(dec, 26f);
            sumDec10.Name = "sumDec10";
            var B10 = IF(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100f);
            B10.Name = "B10";


            var sumInc15 = SUM(inc, 39f);
            sumInc15.Name = "sumInc15";
            var sumDec15 = SUM(dec, 39f);
            sumDec15.Name = "sumDec15";
            var B15 = IF(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100f);
            B15.Name = "B15";


            var sumInc20 = SUM(inc, 52f);
            sumInc20.Name = "sumInc20";
            var sumDec20 = SUM(dec, 52f);
            sumDec20.Name = "sumDec20";
            var B20 = IF(sumInc20 + sumDec20 == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100f);
            B20.Name = "B20";

            var sumInc25 = SUM(inc, 65f);
            sumInc25.Name = "sumInc25";
            var sumDec25 = SUM(dec, 65f);
            sumDec25.Name = "sumDec25";
            var B25 = IF(sumInc25 + sumDec25 == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100f);
            B25.Name = "B25";

            var sumInc30 = SUM(inc, 78f);
            sumInc30.Name = "sumInc30";
            var sumDec30 = SUM(dec, 78f);
            sumDec30.Name = "sumDec30";
            var B30 = IF(sumInc30 + sumDec30 == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100f);
            B30.Name = "B30";

            var sumInc35 = SUM(inc, 91f);
            sumInc35.Name = "sumInc35";
            var sumDec35 = SUM(dec, 91f);
            sumDec35.Name = "sumDec35";
            var B35 = IF(sumInc35 + sumDec35 == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100f);
            B35.Name = "B35";


            var sumInc40 = SUM(inc, 104f);
            sumInc40.Name = "sumInc40";
            var sumDec40 = SUM(dec, 104f);
            sumDec40.Name = "sumDec40";
            var B40 = IF(sumInc40 + sumDec40 == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100f);
            B40.Name = "B40";


            // 104 + 13 and 104 + 26 evaluate to 117 and 130, continuing the 13-bar step.
            var sumInc45 = SUM(inc, 104f + 13f);
            sumInc45.Name = "sumInc45";
            var sumDec45 = SUM(dec, 104f + 13f);
            sumDec45.Name = "sumDec45";
            var B45 = IF(sumInc45 + sumDec45 == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100f);
            B45.Name = "B45";


            var sumInc50 = SUM(inc, (104 + 26f));
            sumInc50.Name = "sumInc50";
            var sumDec50 = SUM(dec, (104f + 26f));
            sumDec50.Name = "sumDec50";
            var B50 = IF(sumInc50 + sumDec50 == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100f);
            B50.Name = "B50";


            // A zero or positive oscillator sets its flag to 1, so a motionless window, which the
            // guard above set to 0, counts as 1.
            var A5 = IF(B5 >= 0, 1f, 0);
            A5.Name = "A5";
            var A10 = IF(B10 >= 0, 1f, 0);
            A10.Name = "A10";
            var A15 = IF(B15 >= 0, 1f, 0);
            A15.Name = "A15";
            var A20 = IF(B20 >= 0, 1f, 0);
            A20.Name = "A20";
            var A25 = IF(B25 >= 0, 1f, 0);
            A25.Name = "A25";
            var A30 = IF(B30 >= 0, 1f, 0);
            A30.Name = "A30";
            var A35 = IF(B35 >= 0, 1f, 0);
            A35.Name = "A35";
            var A40 = IF(B40 >= 0, 1f, 0);
            A40.Name = "A40";
            var A45 = IF(B45 >= 0, 1f, 0);
            A45.Name = "A45";
            var A50 = IF(B50 >= 0, 1f, 0);
            A50.Name = "A50";
            // Because each flag is 0 or 1, the score moves in steps of 10. For example, four
            // non-negative windows give 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks where the score crosses above 50. Because the score moves in steps of
            // 10, a bar above 50 has a score of at least 60.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");


            #endregion

            // Event is the only series placed in the returned package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The long name is the fixed text "Event", and the description below is empty.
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
            get { return ""; }
        }

        #endregion
    }
}
