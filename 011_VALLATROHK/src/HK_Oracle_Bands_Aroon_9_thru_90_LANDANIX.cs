/*
 * Scores each bar by how many of ten Aroon indicators, with lookbacks from 9 to 90 in steps of 9,
 * have the up line at or above the down line. It scales that count to a Total from 0 to 100 and
 * smooths Total with a three-bar moving average. Run assigns the data provider before any formula
 * call and builds each series from the ones before it. It returns a package holding only Event,
 * the bars where Total crosses above its own average; the eleven band levels are computed and
 * styled but never placed in the package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_9_thru_90_LANDANIX: FormulaBase
    {
        #region Constructors
        public HK_Oracle_Bands_Aroon_9_thru_90_LANDANIX() { }
        #endregion
        #region Public Functions
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            /////////////////////////////////////////////////////
            // 
            // Description: variable assignment 
            //
            /////////////////////////////////////////////////////
            FormulaData width = 11; width.Name = "width";
            // With width 11, BandWidth works out to (110 - 0) / 11 = 10, so changing any of these
            // three values shifts every band level.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            /////////////////////////////////////////////////////
            // 
            // Description: band of 10 calculation
            //
            /////////////////////////////////////////////////////

            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band is BandWidth below the one before it, so band1 is 100, band2 is 90, and so
            // on down to band11 at 0.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");



            // Each A flag is 1 when Aroon up minus Aroon down is zero or more, so a tie counts as
            // up, and 0 otherwise; the flag names step by 5 while the lookbacks step by 9.
            FormulaData A5 = IF(FML("Aroon(9)[UP]") - FML("Aroon(9)[DOWN]") >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(FML("Aroon(27)[UP]") - FML("Aroon(27)[DOWN]") >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]") >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(FML("Aroon(63)[UP]") - FML("Aroon(63)[DOWN]") >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(FML("Aroon(81)[UP]") - FML("Aroon(81)[DOWN]") >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]") >= 0, 1, 0); A50.Name = "A50";



            /////////////////////////////////////////////////////
            // 
            // Description: Total calculation 
            //
            /////////////////////////////////////////////////////
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Total sums the ten flags and multiplies by 10, so seven up flags give 70; TotalA
            // averages the last three Totals, so 60, 70 and 80 give 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Event tests Total against TotalA, its own three-bar smoothing, instead of a fixed
            // level, so the signal follows changes in the score itself.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");

            // The package carries Event alone, with an empty string as its second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName is "Event", the same text the other two classes in this folder return.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
        #endregion
    }
}
