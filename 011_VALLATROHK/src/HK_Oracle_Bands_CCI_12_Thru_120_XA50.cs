/*
 * Scores price strength from ten CCI-style sign flags on the typical price, with lookbacks from 12
 * to 120 in steps of 12. It reports bars where that score rises through the fixed 50 level rather
 * than through a moving average. Run sums and scales the flags to a 0–100 score and returns the
 * crossing of that level as its output series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

////////////////////////////////////////////////////////////////////
//NonConfirm Crossover 50 Point Line
////////////////////////////////////////////////////////////////////
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_12_Thru_120_XA50 : FormulaBase
    {
        #region Constructors
        public HK_Oracle_Bands_CCI_12_Thru_120_XA50() { }
        #endregion
        #region Overridden Methods
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, as Run reads its bars only from DP and everything below is built on price
            // data.
            base.DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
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

            // Typical price, the mean of high, low and close; high 30, low 24 and close 27 give
            // 27.
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
            // CCI form over 12 bars: typical price minus its moving average, over 0.015 times its
            // average deviation. With a deviation above zero, only the sign of the difference
            // decides the flag, 1 at or above the average and 0 below.
            FormulaData A5 = IF(((TYP - MA(TYP, 12)) / (.015 * AVEDEV(TYP, 12))) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(((TYP - MA(TYP, 24)) / (.015 * AVEDEV(TYP, 24))) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(((TYP - MA(TYP, 36)) / (.015 * AVEDEV(TYP, 36))) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(((TYP - MA(TYP, 48)) / (.015 * AVEDEV(TYP, 48))) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(((TYP - MA(TYP, 60)) / (.015 * AVEDEV(TYP, 60))) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(((TYP - MA(TYP, 72)) / (.015 * AVEDEV(TYP, 72))) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(((TYP - MA(TYP, 84)) / (.015 * AVEDEV(TYP, 84))) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(((TYP - MA(TYP, 96)) / (.015 * AVEDEV(TYP, 96))) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(((TYP - MA(TYP, 108)) / (.015 * AVEDEV(TYP, 108))) >= 0, 1, 0); A45.Name = "A45";
            // Tenth and longest window, 120 bars; each window is 12 bars longer than the previous
            // one.
            FormulaData A50 = IF(((TYP - MA(TYP, 120)) / (.015 * AVEDEV(TYP, 120))) >= 0, 1, 0); A50.Name = "A50";
                                                                                
            // Counts set flags and scales by 10, giving 0 to 100; six set flags give 60, more than
            // half of the ten.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Compares Total with the fixed level 50, not with TotalA. Because Total moves in
            // steps of 10, a rise from 40 to 60 passes through that line in a single bar.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Same text as the returned series' name.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
