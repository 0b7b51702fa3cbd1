/*
 * Scores how many of ten Aroon lengths, 10 to 100 in steps of 10, have UP at or above DOWN, and
 * turns that score into one Event series. Run first stores the data provider and builds eleven
 * fixed band levels. It then builds ten flags from FML lookups of Aroon UP and DOWN and sums them
 * into Total, scaled by ten. Event comes from CROSSBELOW of Total against MA(Total,3). Only Event
 * is placed in the returned package; the bands, Total and TotalA are named and styled but not
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Aroon_10_thru_100_XBS : FormulaBase
	{
        public HK_Oracle_Bands_Aroon_10_thru_100_XBS()
        {
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any FML lookup below, so it is already set when the
            // series are built.
            DataProvider = DP;
            var width = (FormulaData) 11;
            width.Name ="width";
            var lowest = (FormulaData)0;
            lowest.Name ="lowest";
            var highest = (FormulaData)110;
            highest.Name ="highest";
            // (110 - 0) / 11 gives 10, so band1 through band11 step down 100, 90, 80 ... to band11
            // = 0.
            var BandWidth=(highest-lowest)/width;
            BandWidth.Name ="BandWidth";
            var band1=highest-BandWidth;
            band1.Name ="band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2=band1-BandWidth;
            band2.Name ="band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3=band2-BandWidth;
            band3.Name ="band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4=band3-BandWidth;
            band4.Name ="band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5=band4-BandWidth;
            band5.Name ="band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6=band5-BandWidth;
            band6.Name ="band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7=band6-BandWidth;
            band7.Name ="band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8=band7-BandWidth;
            band8.Name ="band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9=band8-BandWidth;
            band9.Name ="band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10=band9-BandWidth;
            band10.Name ="band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11=band10-BandWidth;
            band11.Name ="band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each flag subtracts Aroon DOWN from UP at one length. Because the test is >= 0, a
            // tie is treated the same as UP above DOWN. The lengths here are 10, 20, ... 100.
            var A5=IF(FML("Aroon(10)[UP]") - FML("Aroon(10)[DOWN]") >= 0, 1, 0);
            A5.Name ="A5";
            var A10=IF(FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]") >= 0, 1, 0);
            A10.Name ="A10";
            var A15=IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0);
            A15.Name ="A15";
            var A20=IF(FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]") >= 0, 1, 0);
            A20.Name ="A20";
            var A25=IF(FML("Aroon(50)[UP]") - FML("Aroon(50)[DOWN]") >= 0, 1, 0);
            A25.Name ="A25";
            var A30=IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0);
            A30.Name ="A30";
            var A35=IF(FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >= 0, 1, 0);
            A35.Name ="A35";
            var A40=IF(FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]") >= 0, 1, 0);
            A40.Name ="A40";
            var A45=IF(FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]") >= 0, 1, 0);
            A45.Name ="A45";
            var A50=IF(FML("Aroon(100)[UP]") - FML("Aroon(100)[DOWN]") >= 0, 1, 0);
            A50.Name ="A50";
            // The ten flags are summed, then multiplied by 10. For example, if seven flags are 1
            // and three are 0, Total is 7 * 10 = 70.
            var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name ="Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA=MA(Total,3);
            TotalA.Name ="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // This variant pairs CROSSBELOW against TotalA with a red style. The two 11-to-110
            // variants use CROSSABOVE with green.
            var Event=CROSSBELOW(Total,TotalA);
            Event.Name ="Event";
            Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new[] {Event},"");
        }
        
        /// <summary>
        /// The name and description are fixed, and all three classes report the same LongName,
        /// Event.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        
        public override string Description
        {
            get { return "";}
        }
    };
}
