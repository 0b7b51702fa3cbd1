/*
 * Builds a bar-by-bar signal from ten trend flags on C and returns it as the only output series.
 * Run stores the data provider first, then derives constant band levels, ten 0/1 flags, their
 * scaled sum Total and a three-period MA of Total. It packages only the CROSSABOVE of Total
 * against the fixed level 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class  HK_Oracle_Bands_DeTrended_Osc_Wilders_7_Thru_70_XA50 : FormulaBase
	 {

	public override FormulaPackage Run(IDataProvider DP)
	{DataProvider = DP;

	FormulaData width = 11; width.Name = "width";
	FormulaData lowest = 0; lowest.Name = "lowest";
	FormulaData highest = 110; highest.Name = "highest";
	// With these constants BandWidth is (110 - 0) / 11 = 10.
	FormulaData BandWidth = ( highest - lowest )/width; BandWidth.Name = "BandWidth";

	// The bands step down from 100 to 0 by 10, so band6 equals the level 50 used for Event; none
	// of them is returned.
	FormulaData band1 = highest-BandWidth; band1.Name ="band1"; band1.SetAttrs("Width2,ColorBlack");
	FormulaData band2 = band1-BandWidth; band2.Name ="band2"; band2.SetAttrs("Width2,ColorBlack");
	FormulaData band3 = band2-BandWidth; band3.Name ="band3"; band3.SetAttrs("Width2,ColorBlack");
	FormulaData band4 = band3-BandWidth; band4.Name ="band4"; band4.SetAttrs("Width2,ColorBlack");
	FormulaData band5 = band4-BandWidth; band5.Name ="band5"; band5.SetAttrs("Width2,ColorBlack");
	FormulaData band6 = band5-BandWidth; band6.Name ="band6"; band6.SetAttrs("Width2,ColorBlack");
	FormulaData band7 = band6-BandWidth; band7.Name ="band7"; band7.SetAttrs("Width2,ColorBlack");
	FormulaData band8 = band7-BandWidth; band8.Name ="band8"; band8.SetAttrs("Width2,ColorBlack");
	FormulaData band9 = band8-BandWidth; band9.Name ="band9"; band9.SetAttrs("Width2,ColorBlack");
	FormulaData band10 = band9-BandWidth; band10.Name ="band10"; band10.SetAttrs("Width2,ColorBlack");
	FormulaData band11 = band10-BandWidth; band11.Name ="band11"; band11.SetAttrs("Width2,ColorBlack");

	// A flag is 1 when C minus WMA(C,n), plus twice C minus WMA(C,n+7), plus three times C minus
	// WMA(C,n+14), is at least zero; the division by 6 leaves the sign as it is. Window n runs
	// from 7 to 70 in steps of 7.
	FormulaData A5 = IF(( ( C-WMA(C,7) + 2*(C-WMA(C,14)) + 3*(C-WMA(C,21)) ) / 6>= 0),1,0);A5.Name="A5";
	FormulaData A10 = IF(( ( C-WMA(C,14) + 2*(C-WMA(C,21)) + 3*(C-WMA(C,28)) ) / 6>= 0),1,0);A10.Name="A10";
	FormulaData A15 = IF(( ( C-WMA(C,21) + 2*(C-WMA(C,28)) + 3*(C-WMA(C,35)) ) / 6>= 0),1,0);A15.Name="A15";
	FormulaData A20 = IF(( ( C-WMA(C,28) + 2*(C-WMA(C,35)) + 3*(C-WMA(C,42)) ) / 6>= 0),1,0);A20.Name="A20";
	FormulaData A25 = IF(( ( C-WMA(C,35) + 2*(C-WMA(C,42)) + 3*(C-WMA(C,49)) ) / 6>= 0),1,0);A25.Name="A25";
	FormulaData A30 = IF(( ( C-WMA(C,42) + 2*(C-WMA(C,49)) + 3*(C-WMA(C,56)) ) / 6>= 0),1,0);A30.Name="A30";
	FormulaData A35 = IF(( ( C-WMA(C,49) + 2*(C-WMA(C,56)) + 3*(C-WMA(C,63)) ) / 6>= 0),1,0);A35.Name="A35";
	FormulaData A40 = IF(( ( C-WMA(C,56) + 2*(C-WMA(C,63)) + 3*(C-WMA(C,70)) ) / 6>= 0),1,0);A40.Name="A40";
	FormulaData A45 = IF(( ( C-WMA(C,63) + 2*(C-WMA(C,70)) + 3*(C-WMA(C,77)) ) / 6>= 0),1,0);A45.Name="A45";
	FormulaData A50 = IF(( ( C-WMA(C,70) + 2*(C-WMA(C,77)) + 3*(C-WMA(C,84)) ) / 6>= 0),1,0);A50.Name="A50";

	// Total counts the set flags times 10, so it only takes values 0 to 100 in steps of 10.
	FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");

	FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");

	// Because Total moves in steps of 10, its nearest values on either side of 50 are 40 and 60.
	// TotalA is not packaged.
	FormulaData Event = CROSSABOVE(Total,50); Event.Name="Event"; Event.SetAttrs("Width2,ColorGreen");return new FormulaPackage(new[]{Event},"");
	}//Run
	public override string  LongName 
	{
	get { return "Event";}
	}
	public override string  Description 
	{
	get { return "";}
	}
	}
}
