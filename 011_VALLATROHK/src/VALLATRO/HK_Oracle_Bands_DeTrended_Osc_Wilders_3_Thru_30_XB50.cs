/*
 * Builds one output series, Event, from ten sign tests on the C series and returns it in a
 * FormulaPackage. Each A term combines C minus WMA at three periods with weights 1, 2 and 3, and
 * the three periods move up by 3 from one term to the next. Total sums the ten terms and scales
 * the sum by 10. Event is CROSSBELOW of Total against the constant 50. Eleven band levels and
 * TotalA are also computed, named and styled, but the returned package holds only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
namespace LANDERA 
{
	[UserCategory("LANDERA")]
	public class HK_Oracle_Bands_DeTrended_Osc_Wilders_3_Thru_30_XB50 : FormulaBase
	{
        public HK_Oracle_Bands_DeTrended_Osc_Wilders_3_Thru_30_XB50() : base()
        { 
        } 

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base class before any series expression below is built
            // from C.
            DataProvider = DP;
			var width = (FormulaData)11d;  width.Name="width";
			var lowest = (FormulaData)0d;  lowest.Name="lowest";
			var highest = (FormulaData)110d;  highest.Name="highest";
			// With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10.
			var BandWidth = ((highest - lowest) / width);  BandWidth.Name="BandWidth";
			// Each band sits one BandWidth below the one above it, so band1 is 100, band2 is 90,
			// and so on down.
			var band1 = (highest - BandWidth);  band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = (band1 - BandWidth);  band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = (band2 - BandWidth);  band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = (band3 - BandWidth);  band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = (band4 - BandWidth);  band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = (band5 - BandWidth);  band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = (band6 - BandWidth);  band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = (band7 - BandWidth);  band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = (band8 - BandWidth);  band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = (band9 - BandWidth);  band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");
			// band11 comes to 100 - 10 * 10 = 0, which equals lowest, because eleven steps of 10
			// span the whole 110.
			var band11 = (band10 - BandWidth);  band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The weights 1, 2 and 3 add up to 6, so the quotient is a weighted mean of the three
			// differences. Dividing by a positive 6 never changes the sign, and the test uses >=,
			// so a mean of exactly 0 also counts. For example, differences of 2, -1 and 0 give (2
			// - 2 + 0) / 6 = 0, which passes.
			var A5 = IF(((((C - WMA(C,3)) + ((FormulaData)2d * (C - WMA(C,6)))) + ((FormulaData)3d * (C - WMA(C,9)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A5.Name="A5";
			// Each following A term moves all three periods up by 3, so A10 uses 6, 9 and 12, and
			// A50 ends with 30, 33 and 36, the longest look-back in this method.
			var A10 = IF(((((C - WMA(C,6)) + ((FormulaData)2d * (C - WMA(C,9)))) + ((FormulaData)3d * (C - WMA(C,12)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A10.Name="A10";
			var A15 = IF(((((C - WMA(C,9)) + ((FormulaData)2d * (C - WMA(C,12)))) + ((FormulaData)3d * (C - WMA(C,15)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A15.Name="A15";
			var A20 = IF(((((C - WMA(C,12)) + ((FormulaData)2d * (C - WMA(C,15)))) + ((FormulaData)3d * (C - WMA(C,18)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A20.Name="A20";
			var A25 = IF(((((C - WMA(C,15)) + ((FormulaData)2d * (C - WMA(C,18)))) + ((FormulaData)3d * (C - WMA(C,21)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A25.Name="A25";
			var A30 = IF(((((C - WMA(C,18)) + ((FormulaData)2d * (C - WMA(C,21)))) + ((FormulaData)3d * (C - WMA(C,24)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A30.Name="A30";
			var A35 = IF(((((C - WMA(C,21)) + ((FormulaData)2d * (C - WMA(C,24)))) + ((FormulaData)3d * (C - WMA(C,27)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A35.Name="A35";
			var A40 = IF(((((C - WMA(C,24)) + ((FormulaData)2d * (C - WMA(C,27)))) + ((FormulaData)3d * (C - WMA(C,30)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A40.Name="A40";
			var A45 = IF(((((C - WMA(C,27)) + ((FormulaData)2d * (C - WMA(C,30)))) + ((FormulaData)3d * (C - WMA(C,33)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A45.Name="A45";
			var A50 = IF(((((C - WMA(C,30)) + ((FormulaData)2d * (C - WMA(C,33)))) + ((FormulaData)3d * (C - WMA(C,36)))) / (FormulaData)6d) >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);  A50.Name="A50";

            // Where each A is 1 or 0, Total runs from 0 to 100 in steps of 10; for example, seven
            // terms at 1 give 70.
            var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * (FormulaData)10d;  Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is MA of Total with 3 as its second argument. Event below compares Total with
			// 50, not with TotalA.
			var TotalA = MA(Total,3);  TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event tests Total against a fixed level rather than another series, and it is the
			// only series placed in the returned package.
			var Event = CROSSBELOW(Total,(FormulaData)50d);  Event.Name="Event";
			Event.SetAttrs("Width2,ColorRed");

//////////////////////////////////////////////////////////////////////////
// ----------------------------- THE EDGE ------------------------------//
//////////////////////////////////////////////////////////////////////////
            return new FormulaPackage(new FormulaData[] {Event}, "");

        }

        /// <summary>
        /// Both properties return fixed strings, and LongName repeats the name given to the
        /// returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
  
    }

} 
} 
