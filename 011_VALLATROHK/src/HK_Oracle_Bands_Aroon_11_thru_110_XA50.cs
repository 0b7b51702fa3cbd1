/*
 * Scores how many of ten Aroon lengths, 11 to 110 in steps of 11, have UP at or above DOWN, and
 * compares that score with a fixed level of 50. Run first stores the data provider and builds
 * eleven fixed band levels. It then builds ten flags from FML lookups of Aroon UP and DOWN and
 * sums them into Total, scaled by ten. TotalA is computed from Total, but Event uses CROSSABOVE
 * against 50 instead. Only Event is placed in the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Aroon_11_thru_110_XA50 : FormulaBase
	{
        public HK_Oracle_Bands_Aroon_11_thru_110_XA50()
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
            // = 0. band6 is 110 - 6 * 10 = 50, the level Event uses.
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
            // tie is treated the same as UP above DOWN. The lengths here are multiples of 11, from
            // 11 to 110.
            var A5=IF(FML("Aroon(11)[UP]") - FML("Aroon(11)[DOWN]") >= 0, 1, 0);
            A5.Name ="A5";
            var A10=IF(FML("Aroon(22)[UP]") - FML("Aroon(22)[DOWN]") >= 0, 1, 0);
            A10.Name ="A10";
            var A15=IF(FML("Aroon(33)[UP]") - FML("Aroon(33)[DOWN]") >= 0, 1, 0);
            A15.Name ="A15";
            var A20=IF(FML("Aroon(44)[UP]") - FML("Aroon(44)[DOWN]") >= 0, 1, 0);
            A20.Name ="A20";
            var A25=IF(FML("Aroon(55)[UP]") - FML("Aroon(55)[DOWN]") >= 0, 1, 0);
            A25.Name ="A25";
            var A30=IF(FML("Aroon(66)[UP]") - FML("Aroon(66)[DOWN]") >= 0, 1, 0);
            A30.Name ="A30";
            var A35=IF(FML("Aroon(77)[UP]") - FML("Aroon(77)[DOWN]") >= 0, 1, 0);
            A35.Name ="A35";
            var A40=IF(FML("Aroon(88)[UP]") - FML("Aroon(88)[DOWN]") >= 0, 1, 0);
            A40.Name ="A40";
            var A45=IF(FML("Aroon(99)[UP]") - FML("Aroon(99)[DOWN]") >= 0, 1, 0);
            A45.Name ="A45";
            var A50=IF(FML("Aroon(110)[UP]") - FML("Aroon(110)[DOWN]") >= 0, 1, 0);
            A50.Name ="A50";
            // The ten flags are summed, then multiplied by 10. For example, if five flags are 1
            // and five are 0, Total is 5 * 10 = 50, exactly the Event level.
            var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name ="Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA=MA(Total,3);
            TotalA.Name ="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The second argument is the constant 50, so this Event does not depend on TotalA,
            // unlike the LANDANIX variant.
            var Event=CROSSABOVE(Total,50);
            Event.Name ="Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new[] {Event},"");
        }
        
        /// <summary>
        /// The name and description are fixed. LongName is Event, the same as in the other two
        /// classes.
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
