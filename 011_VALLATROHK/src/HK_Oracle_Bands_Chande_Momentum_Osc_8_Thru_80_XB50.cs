/*
 * Derives an event series from closing prices by counting how many of ten Chande-style momentum
 * readings are non-negative. Run takes each bar's gain and loss against the previous close and
 * sums both over windows of 8, 16, up to 80 bars. Each window's oscillator is reduced to a 0/1
 * flag, and the flags are totalled into a 0 to 100 score. Event is produced by a CROSSBELOW test
 * of that score against the fixed level 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_8_Thru_80_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Chande_Momentum_Osc_8_Thru_80_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Gain per bar is the amount the close rose over the prior close, else 0. dec below
            // mirrors it for falls, so a bar's change lands in exactly one of them, or in neither
            // when the close is unchanged.
            FormulaData inc = IF(this.C > REF(this.C, 1), this.C - REF(this.C, 1), 0);
            inc.Name = "inc";
            FormulaData dec = IF(REF(this.C, 1) > this.C, REF(this.C, 1) - this.C, 0);
            dec.Name = "dec";
            // The suffixes 5 through 50 label windows of 8 through 80 bars. Every later pair adds
            // 8 bars to the window.
            FormulaData sumInc5 = SUM(inc, 8);
            sumInc5.Name = "sumInc5";
            FormulaData sumDec5 = SUM(dec, 8);
            sumDec5.Name = "sumDec5";
            // (gains - losses) / (gains + losses) * 100 stays within -100..100. With sumInc5 = 1
            // and sumDec5 = 3 it gives (-2 / 4) * 100 = -50. A zero denominator yields 0 through
            // the IF rather than a division.
            FormulaData B5 = IF((sumInc5 + sumDec5) == 0, 0, ((sumInc5 - sumDec5) / (sumInc5 + sumDec5)) * 100);
            B5.Name = "B5";

            FormulaData sumInc10 = SUM(inc, 16);
            sumInc10.Name = "sumInc10";
            FormulaData sumDec10 = SUM(dec, 16);
            sumDec10.Name = "sumDec10";
            FormulaData B10 = IF((sumInc10 + sumDec10) == 0, 0, ((sumInc10 - sumDec10) / (sumInc10 + sumDec10)) * 100);
            B10.Name = "B10";

            FormulaData sumInc15 = SUM(inc, 24);
            sumInc15.Name = "sumInc15";
            FormulaData sumDec15 = SUM(dec, 24);
            sumDec15.Name = "sumDec15";
            FormulaData B15 = IF((sumInc15 + sumDec15) == 0, 0, ((sumInc15 - sumDec15) / (sumInc15 + sumDec15)) * 100);
            B15.Name = "B15";

            FormulaData sumInc20 = SUM(inc, 32);
            sumInc20.Name = "sumInc20";
            FormulaData sumDec20 = SUM(dec, 32);
            sumDec20.Name = "sumDec20";
            FormulaData B20 = IF((sumInc20 + sumDec20) == 0, 0, ((sumInc20 - sumDec20) / (sumInc20 + sumDec20)) * 100);
            B20.Name = "B20";

            FormulaData sumInc25 = SUM(inc, 40);
            sumInc25.Name = "sumInc25";
            FormulaData sumDec25 = SUM(dec, 40);
            sumDec25.Name = "sumDec25";
            FormulaData B25 = IF((sumInc25 + sumDec25) == 0, 0, ((sumInc25 - sumDec25) / (sumInc25 + sumDec25)) * 100);
            B25.Name = "B25";

            FormulaData sumInc30 = SUM(inc, 48);
            sumInc30.Name = "sumInc30";
            FormulaData sumDec30 = SUM(dec, 48);
            sumDec30.Name = "sumDec30";
            FormulaData B30 = IF((sumInc30 + sumDec30) == 0, 0, ((sumInc30 - sumDec30) / (sumInc30 + sumDec30)) * 100);
            B30.Name = "B30";

            FormulaData sumInc35 = SUM(inc, 56);
            sumInc35.Name = "sumInc35";
            FormulaData sumDec35 = SUM(dec, 56);
            sumDec35.Name = "sumDec35";
            FormulaData B35 = IF((sumInc35 + sumDec35) == 0, 0, ((sumInc35 - sumDec35) / (sumInc35 + sumDec35)) * 100);
            B35.Name = "B35";

            FormulaData sumInc40 = SUM(inc, 64);
            sumInc40.Name = "sumInc40";
            FormulaData sumDec40 = SUM(dec, 64);
            sumDec40.Name = "sumDec40";
            FormulaData B40 = IF((sumInc40 + sumDec40) == 0, 0, ((sumInc40 - sumDec40) / (sumInc40 + sumDec40)) * 100);
            B40.Name = "B40";

            FormulaData sumInc45 = SUM(inc, 72);
            sumInc45.Name = "sumInc45";
            FormulaData sumDec45 = SUM(dec, 72);
            sumDec45.Name = "sumDec45";
            FormulaData B45 = IF((sumInc45 + sumDec45) == 0, 0, ((sumInc45 - sumDec45) / (sumInc45 + sumDec45)) * 100);
            B45.Name = "B45";

            // The longest window, at 80 bars.
            FormulaData sumInc50 = SUM(inc, 80);
            sumInc50.Name = "sumInc50";
            FormulaData sumDec50 = SUM(dec, 80);
            sumDec50.Name = "sumDec50";
            FormulaData B50 = IF((sumInc50 + sumDec50) == 0, 0, ((sumInc50 - sumDec50) / (sumInc50 + sumDec50)) * 100);
            B50.Name = "B50";

            // A flag is 1 for any oscillator value of 0 or more. The zero-movement case that B
            // maps to 0 therefore adds to the count.
            FormulaData A5 = IF(B5 >= 0 , 1 , 0);
            A5.Name = "A5";
            FormulaData A10 = IF(B10 >= 0 , 1 , 0);
            A10.Name = "A10";
            FormulaData A15 = IF(B15 >= 0 , 1 , 0);
            A15.Name = "A15";
            FormulaData A20 = IF(B20 >= 0 , 1 , 0);
            A20.Name = "A20";
            FormulaData A25 = IF(B25 >= 0 , 1 , 0);
            A25.Name = "A25";
            FormulaData A30 = IF(B30 >= 0 , 1 , 0);
            A30.Name = "A30";
            FormulaData A35 = IF(B35 >= 0 , 1 , 0);
            A35.Name = "A35";
            FormulaData A40 = IF(B40 >= 0 , 1 , 0);
            A40.Name = "A40";
            FormulaData A45 = IF(B45 >= 0 , 1 , 0);
            A45.Name = "A45";
            FormulaData A50 = IF(B50 >= 0 , 1 , 0);
            A50.Name = "A50";

            // Because Total is the flag count times 10, it moves only in steps of 10 between 0 and
            // 100. A level of 50 means exactly five of the ten windows are non-negative.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event applies CROSSBELOW to Total against the constant 50, the midpoint of the
            // score's 0 to 100 range.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName is "Event" and Description is empty, in line with the one series that Run hands
        /// back.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
