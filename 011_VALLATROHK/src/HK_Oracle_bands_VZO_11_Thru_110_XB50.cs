/*
 * Builds a ten-period volume oscillator breadth score and emits an event series when that score
 * falls below 50. A signed volume series feeds ten ratio oscillators with periods 11, 22 … 110.
 * Each oscillator is reduced to a 0/1 flag, and the flags are summed into a 0–100 Total. Run then
 * returns only the crossing series, so Total and its average are not in the package.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    //HK_Oracle_bands_VZO_11_Thru_110_XB50
    //11 to 110
    [UserCategory("HK")]
    public class HK_Oracle_bands_VZO_11_Thru_110_XB50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series expression in Run is built.
            DataProvider = DP;
            // Volume takes the sign of the close-to-close change. An unchanged close fails the
            // strict > test, so it counts as negative volume.
            var R = IF(C > REF(C,1),V,-V);
            R.Name = "R";
            // Because |R| equals V on every bar, the smoothed ratio stays within -100..100 while
            // volume is positive. The name VZO5 goes with period 11, not 5.
            var VZO5 = 100 * (EMA(R,11     )/EMA(V,11     ));
            VZO5.Name = "VZO5";
            // Periods rise in steps of 11 up to 110, while the names step by 5. The names are only
            // labels.
            var VZO10 = 100 * (EMA(R,22     )/EMA(V,22     ));
            VZO10.Name = "VZO10";
            var VZO15 = 100 * (EMA(R,33     )/EMA(V,33     ));
            VZO15.Name = "VZO15";
            var VZO20 = 100 * (EMA(R,44     )/EMA(V,44     ));
            VZO20.Name = "VZO20";
            var VZO25 = 100 * (EMA(R,55     )/EMA(V,55     ));
            VZO25.Name = "VZO25";
            var VZO30 = 100 * (EMA(R,66     )/EMA(V,66     ));
            VZO30.Name = "VZO30";
            var VZO35 = 100 * (EMA(R,77     )/EMA(V,77     ));
            VZO35.Name = "VZO35";
            var VZO40 = 100 * (EMA(R,88     )/EMA(V,88     ));
            VZO40.Name = "VZO40";
            var VZO45 = 100 * (EMA(R,99     )/EMA(V,99     ));
            VZO45.Name = "VZO45";
            var VZO50 = 100 * (EMA(R,110     )/EMA(V,110     ));
            VZO50.Name = "VZO50";
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            // BandWidth is (110 - 0) / 11 = 10.
            var BandWidth = (highest - lowest)/width;
            BandWidth.Name = "BandWidth";

            // The levels are band1 = 100, band2 = 90, and so on down to band11 = 0.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            var TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
        
            // A zero oscillator value counts as positive, because the test is >= 0.
            var A5 = IF(VZO5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(VZO10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(VZO15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(VZO20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(VZO25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(VZO30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(VZO35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(VZO40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(VZO45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(VZO50 >= 0, 1, 0);
            A50.Name = "A50";
            // Each non-negative oscillator adds 10. For example, 7 of 10 flags set gives Total =
            // 70, so Total moves in steps of 10 from 0 to 100.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            // Three-bar simple average of Total. For example, 70, 60 and 50 average to 60.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with the fixed level 50, for example when Total drops from 60 to 40.
            var _Event = CROSSBELOW(Total, 50);
            _Event.Name = "Event";
            _Event.SetAttrs("width2,colorRed");
           
            // The package holds just the Event series, with an empty second argument.
            return new FormulaPackage(new FormulaData[] {_Event},"");
        }

        /// <summary>
        /// Display name, shared with the variant that crosses Total against its average.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// No description text is supplied.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
