/*
 * Computes the same ten-vote Total as the other HK formulas. A is a range-scaled close change
 * weighted by two-bar average volume, and EMAs of A at periods 12 through 120 each add 10 when
 * non-negative. Here the returned Event series is the cross-below test of Total against its own
 * three-bar moving average, TotalA, rather than a fixed level. The package holds only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_12_Thru_120_XBS  : FormulaBase
	{
		public HK_Oracle_Bands_Weltara_12_Thru_120_XBS()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			 // The provider is set first so the H, L, C and V series used below are read from it.
			 base.DataProvider=DP;
FormulaData width_var =11; width_var.Name="width";
FormulaData lowest_var =0; lowest_var.Name="lowest";
FormulaData highest_var =110; highest_var.Name="highest";
// With highest 110, lowest 0 and width 11, BandWidth is 10, giving bands at 100, 90, and so on
// down to 0.
FormulaData BandWidth_var =(highest_var-lowest_var)/width_var; BandWidth_var.Name="BandWidth";
FormulaData band1_var =highest_var-BandWidth_var; band1_var.Name="band1"; band1_var.SetAttrs("Width2,ColorBlack");
FormulaData band2_var =band1_var-BandWidth_var; band2_var.Name="band2"; band2_var.SetAttrs("Width2,ColorBlack");
FormulaData band3_var =band2_var-BandWidth_var; band3_var.Name="band3"; band3_var.SetAttrs("Width2,ColorBlack");
FormulaData band4_var =band3_var-BandWidth_var; band4_var.Name="band4"; band4_var.SetAttrs("Width2,ColorBlack");
FormulaData band5_var =band4_var-BandWidth_var; band5_var.Name="band5"; band5_var.SetAttrs("Width2,ColorBlack");
FormulaData band6_var =band5_var-BandWidth_var; band6_var.Name="band6"; band6_var.SetAttrs("Width2,ColorBlack");
FormulaData band7_var =band6_var-BandWidth_var; band7_var.Name="band7"; band7_var.SetAttrs("Width2,ColorBlack");
FormulaData band8_var =band7_var-BandWidth_var; band8_var.Name="band8"; band8_var.SetAttrs("Width2,ColorBlack");
FormulaData band9_var =band8_var-BandWidth_var; band9_var.Name="band9"; band9_var.SetAttrs("Width2,ColorBlack");
FormulaData band10_var =band9_var-BandWidth_var; band10_var.Name="band10"; band10_var.SetAttrs("Width2,ColorBlack");
FormulaData band11_var =band10_var-BandWidth_var; band11_var.Name="band11"; band11_var.SetAttrs("Width2,ColorBlack");
// A flat two-bar range short-circuits to 0. Otherwise the close change is divided by that range
// and multiplied by the mean of the current and previous volume.
FormulaData A_var =IF((HHV(H,2)-LLV(L,2))==0, 0, (C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2); A_var.Name="A";
// Flags become 1 at an EMA of exactly 0 as well as above it; the periods grow by 12 per flag.
FormulaData A5_var =IF((EMA(A_var,12)>=0),1,0); A5_var.Name="A5";
FormulaData A10_var =IF((EMA(A_var,24)>=0),1,0); A10_var.Name="A10";
FormulaData A15_var =IF((EMA(A_var,36)>=0),1,0); A15_var.Name="A15";
FormulaData A20_var =IF((EMA(A_var,48)>=0),1,0); A20_var.Name="A20";
FormulaData A25_var =IF((EMA(A_var,60)>=0),1,0); A25_var.Name="A25";
FormulaData A30_var =IF((EMA(A_var,72)>=0),1,0); A30_var.Name="A30";
FormulaData A35_var =IF((EMA(A_var,84)>=0),1,0); A35_var.Name="A35";
FormulaData A40_var =IF((EMA(A_var,96)>=0),1,0); A40_var.Name="A40";
FormulaData A45_var =IF((EMA(A_var,108)>=0),1,0); A45_var.Name="A45";
FormulaData A50_var =IF((EMA(A_var,120)>=0),1,0); A50_var.Name="A50";
FormulaData Total_var =(A5_var+A10_var+A15_var+A20_var+A25_var+A30_var+A35_var+A40_var+A45_var+A50_var)*10; Total_var.Name="Total"; Total_var.SetAttrs("Width2,ColorBlack");
// TotalA averages the last three Total values. For example, Totals of 80, 80 and 50 give a TotalA
// of 70.
FormulaData TotalA_var =MA(Total_var,3); TotalA_var.Name="TotalA"; TotalA_var.SetAttrs("Width2,ColorRed");
// In that example Total at 50 sits below its three-bar average of 70 after the drop. That relation
// is the one this comparison tests, instead of a fixed threshold.
FormulaData Event_var =CROSSBELOW(Total_var,TotalA_var); Event_var.Name="Event"; Event_var.SetAttrs("width2,ColorRed");
return new FormulaPackage(new FormulaData[]{Event_var}, "");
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
