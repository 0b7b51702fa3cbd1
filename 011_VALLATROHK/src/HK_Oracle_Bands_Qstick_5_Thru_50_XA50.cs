/*
 * Builds one output series, Event, from ten flags that each test MA(C - O, n) >= 0 for n = 5, 10,
 * ..., 50. The flags are added and scaled by 10 into Total. Event is CROSSABOVE(Total, 50), a
 * fixed level rather than a moving one. Run also derives TotalA = MA(Total, 3) and eleven levels
 * from the 0 to 110 range, and returns a package holding only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Qstick_5_Thru_50_XA50()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider is assigned from DP first, before any expression that reads C or O is
            // built.
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // BandWidth is (110 - 0) / 11 = 10, so every band level is a multiple of 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The bands descend by BandWidth from highest: band1 = 100, band2 = 90, and so on to
            // band11 = 0. band6 sits at 50, the same level Event tests against.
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

            // Each period equals the number in its name, from 5 to 50 in steps of 5.
            FormulaData A5 = IF((MA(C - O, 5) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((MA(C - O, 10) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((MA(C - O, 15) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((MA(C - O, 20) >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((MA(C - O, 25) >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((MA(C - O, 30) >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((MA(C - O, 35) >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((MA(C - O, 40) >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((MA(C - O, 45) >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((MA(C - O, 50) >= 0), 1, 0); A50.Name = "A50";
            // Each flag's two IF outcomes are 1 and 0, so Total moves in steps of 10 from 0 to
            // 100. A value above 50 therefore means at least six of the ten flags are set, for
            // example 6 * 10 = 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The second argument is the constant 50, so Event depends on Total alone and not on
            // TotalA.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new[] { Event }, "");

        }


        /// <summary>
        /// LongName and Description are fixed strings: "Event" and empty.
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
