/*
 * Scores ten 0/1 flags of the typical price against its moving average and signals when that score
 * falls through 50. Run builds the typical price, derives the flags over lookbacks of 3 to 30
 * bars, scales their sum to a 0–100 score, and returns only the downward crossing of 50 as its one
 * series.
 */
namespace VALLATRO.HK {
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_3_Thru_30_XB50 : FormulaBase {

        public HK_Oracle_Bands_CCI_3_Thru_30_XB50() {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            FormulaData TYP;
            // The typical price feeds every flag, so this division by 3 comes before them.
            TYP = (this.HIGH + this.LOW + this.CLOSE) / 3;
            TYP.Name = "TYP";
            FormulaData A5;
            // A flag is set when the typical price minus its 3-bar mean is zero or more. A
            // positive deviation term leaves that sign unchanged. The later flags stretch the
            // lookback by 3 bars each, up to 30.
            A5 = IF(((TYP - MA(TYP, 3)) / (((0.015) * AVEDEV(TYP, 3))) >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10;
            A10 = IF(((TYP - MA(TYP, 6)) / (((0.015) * AVEDEV(TYP, 6))) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15;
            A15 = IF(((TYP - MA(TYP, 9)) / (((0.015) * AVEDEV(TYP, 9))) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20;
            A20 = IF(((TYP - MA(TYP, 12)) / (((0.015) * AVEDEV(TYP, 12))) >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25;
            A25 = IF(((TYP - MA(TYP, 15)) / (((0.015) * AVEDEV(TYP, 15))) >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30;
            A30 = IF(((TYP - MA(TYP, 18)) / (((0.015) * AVEDEV(TYP, 18))) >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35;
            A35 = IF(((TYP - MA(TYP, 21)) / (((0.015) * AVEDEV(TYP, 21))) >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40;
            A40 = IF(((TYP - MA(TYP, 24)) / (((0.015) * AVEDEV(TYP, 24))) >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45;
            A45 = IF(((TYP - MA(TYP, 27)) / (((0.015) * AVEDEV(TYP, 27))) >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50;
            A50 = IF(((TYP - MA(TYP, 30)) / (((0.015) * AVEDEV(TYP, 30))) >= 0), 1, 0);
            A50.Name = "A50";
            FormulaData Total;
            // Each of the ten flags adds 10, so three flags set give 30 and all of them give 100.
            Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA;
            // For example, scores of 70, 50 and 30 average to 50.
            TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            FormulaData Event;
            // The score moves in steps of 10, so a drop from 60 to 40 passes down through 50. It
            // is drawn in red, where the upward versions use green.
            Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");


            // Event is the only series handed back.
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName {
            get {
                return "Event";
            }
        }

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }
    }
}
