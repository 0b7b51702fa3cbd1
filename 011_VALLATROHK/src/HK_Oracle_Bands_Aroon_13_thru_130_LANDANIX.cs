/*
 * Builds one chart signal that fires when a breadth score of Aroon trend readings crosses above
 * its own smoothed series. Run reads the Aroon UP and DOWN lines at ten periods, 13 through 130 in
 * steps of 13, and turns each pair into a 1-or-0 flag. It sums the flags, scales the sum by ten
 * into Total, and passes Total and MA(Total, 3) to CROSSABOVE. Eleven evenly spaced band levels
 * are also computed. The returned package holds only the Event series, whose name matches
 * LongName.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_13_thru_130_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Aroon_13_thru_130_LANDANIX()
        {
        }
        /// <summary>
        /// Each named series is built from the values defined above it, so the lines depend on
        /// their order. The method returns a package with one element.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, before the FML lookups below, which are issued on this
            // same instance.
            this.DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // BandWidth is (110 - 0) / 11 = 10, so the chain below steps down from band1 = 100
            // through band10 = 10 to band11 = 0. Changing width, lowest or highest moves all
            // eleven levels together.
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
            // Each flag tests UP minus DOWN >= 0 at one period, with the values 1 and 0. Because
            // the test includes zero, a bar where the two lines are equal scores the same as one
            // where UP is above DOWN.
            FormulaData A5 = IF(FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]") >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(FML("Aroon(26)[UP]") - FML("Aroon(26)[DOWN]") >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(FML("Aroon(39)[UP]") - FML("Aroon(39)[DOWN]") >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(FML("Aroon(52)[UP]") - FML("Aroon(52)[DOWN]") >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(FML("Aroon(65)[UP]") - FML("Aroon(65)[DOWN]") >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(FML("Aroon(78)[UP]") - FML("Aroon(78)[DOWN]") >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(FML("Aroon(91)[UP]") - FML("Aroon(91)[DOWN]") >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(FML("Aroon(104)[UP]") - FML("Aroon(104)[DOWN]") >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(FML("Aroon(117)[UP]") - FML("Aroon(117)[DOWN]") >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(FML("Aroon(130)[UP]") - FML("Aroon(130)[DOWN]") >= 0, 1, 0); A50.Name = "A50";
            // Total is the count of set flags times ten. For example, seven periods with UP at or
            // above DOWN give 7 * 10 = 70, and the full range is 0 to 100 in steps of 10.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Event compares Total against TotalA, the MA(Total, 3) series from the line above,
            // through CROSSABOVE. It is the only series handed back.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event });
        }
        #region FormulaInformation
        /// <summary>
        /// Returns the same text as the Event series name.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
