/*
 * Computes a bar-by-bar score from C - O and returns a single output series. Run stores the data
 * provider and derives eleven levels from 100 down to 0. It then builds ten series, each from MA
 * of C - O with parameters 3 through 30 in steps of 3, passed through IF to give 1 or 0. These are
 * summed and scaled by 10 into a score, which is smoothed by MA with 3. The package returns only
 * what CROSSABOVE gives for the score against that smoothed line.
 */
using JalveVel.Edge; // UserCategoryAttribute
using JalveVel.Edge.Scripting; // FormulaBase
using JalveVel.Edge.Scripting.DataProvider;   // IDataProvider
namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_3_Thru_30_LANDANIX : FormulaBase {
        public HK_Oracle_Bands_Qstick_3_Thru_30_LANDANIX() {
        }
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned first, ahead of every series built below in this call.
            DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 gives a step of 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth: band1 = 100, band2 = 90, down to band11 = 0, so
            // the ladder spans the range Ctotal can take.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // The number in each name is not the MA parameter: A5 uses 3, A10 uses 6, and so on up
            // to A50 with 30.
            FormulaData A5 = IF(MA(C - O, 3) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(MA(C - O, 6) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(MA(C - O, 9) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(MA(C - O, 12) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(MA(C - O, 15) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(MA(C - O, 18) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(MA(C - O, 21) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(MA(C - O, 24) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(MA(C - O, 27) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(MA(C - O, 30) >= 0, 1, 0); A50.Name = "A50";
            // If each A series is 1 or 0, the sum runs from 0 to 10, and scaling by 10 gives 0 to
            // 100; for example, seven series at 1 give 70.
            FormulaData Ctotal = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Ctotal.Name = "Total"; Ctotal.SetAttrs("Width2,ColorBlack");
            FormulaData CtotalMA = MA(Ctotal, 3); CtotalMA.Name = "TotalA"; CtotalMA.SetAttrs("Width2,ColorRed");
            // This is the only series placed in the package, and its name matches LongName.
            FormulaData RESULT = CROSSABOVE(Ctotal, CtotalMA); RESULT.Name = "Event"; RESULT.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] { RESULT }, "");
        }
        #region Optional members
        /// <summary>
        /// Returns the same text as the name given to RESULT.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    } //class
} //namespace
