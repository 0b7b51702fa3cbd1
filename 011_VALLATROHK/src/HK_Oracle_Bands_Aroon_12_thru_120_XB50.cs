/*
 * Computes the same ten-period Aroon agreement score as its sibling indicators and returns an
 * Event series from CROSSBELOW of that score against the fixed level 50. Run stores the provider
 * and lays out eleven band levels from 100 to 0. It then converts each Aroon period from 12 to 120
 * bars into a term of 1 or 0, scales the sum of the terms into Total, and returns a package
 * holding only Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_12_thru_120_XB50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must be set before the FML calls below, which read their Aroon values through this
            // run's provider.
            DataProvider = DP;

            //Band
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10 is the spacing, so band1 is 100 and each later band is 10 lower,
            // ending with band11 at 0.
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

            // IF takes the up-minus-down test with 1 and 0 as its other arguments, and >= lets
            // equal up and down count as a pass. The A suffix counts 5 to 50 while the Aroon
            // period counts 12 to 120.
            FormulaData A5 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]") >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(FML("Aroon(96)[UP]") - FML("Aroon(96)[DOWN]") >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(FML("Aroon(108)[UP]") - FML("Aroon(108)[DOWN]") >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(FML("Aroon(120)[UP]") - FML("Aroon(120)[DOWN]") >= 0, 1, 0); A50.Name = "A50";

            // Ten terms of 1 or 0 put the sum at 0 to 10, and the scaling by 10 maps it onto the
            // band grid. For example, four passing periods give 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // 50 is the midpoint of Total's 0 to 100 range, which is five of the ten periods
            // passing. A move from 60 on one bar to 40 on the next goes from above that level to
            // below it.
            var Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");

            // Event is the only series placed in the package, with an empty text argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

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
