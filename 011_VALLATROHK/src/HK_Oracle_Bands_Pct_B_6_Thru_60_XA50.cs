/*
 * Counts how many of ten HK.HK_PctB readings (line B, first argument 6 through 60 in steps of 6,
 * second argument 2) are at or above 0.5, and multiplies that count by 10 into a Total of 0 to
 * 100. Only the bars where Total crosses above the fixed level 50 are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Pct_B_6_Thru_60_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Pct_B_6_Thru_60_XA50() :base()
		{	}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
	//BAND 1
	 FormulaData B1 = FML(DP, "HK.HK_PctB(6,2)[B]"); B1.Name = "B1";
	 // All the same but change the 6 in the code.. to 12 and move down the chain
	 FormulaData B2 = FML(DP, "HK.HK_PctB(12,2)[B]"); B2.Name = "B2";
	
	 //BAND 2
	 FormulaData B3 = FML(DP, "HK.HK_PctB(18,2)[B]"); B3.Name = "B3";
	 // Periods here step by 6, so B4 asks for 24 and B10 for 60.
	 FormulaData B4 = FML(DP, "HK.HK_PctB(24,2)[B]"); B4.Name = "B4";
	
	 //BAND 3
	 FormulaData B5 = FML(DP, "HK.HK_PctB(30,2)[B]"); B5.Name = "B5";
	 FormulaData B6 = FML(DP, "HK.HK_PctB(36,2)[B]"); B6.Name = "B6";
	
	 //BAND 4
	 FormulaData B7 = FML(DP, "HK.HK_PctB(42,2)[B]"); B7.Name = "B7";
	 FormulaData B8 = FML(DP, "HK.HK_PctB(48,2)[B]"); B8.Name = "B8";
	
	 //BAND 5
	 FormulaData B9 = FML(DP, "HK.HK_PctB(54,2)[B]"); B9.Name = "B9";
	 FormulaData B10 = FML(DP, "HK.HK_PctB(60,2)[B]"); B10.Name = "B10";
		
	//DETERMINE BAND STATUS: 0 or 1
	 //BAND 1
	 FormulaData A5 = IF(B1 >= 0.5,1,0); A5.Name = "A5"; //0.5 represents the middle of the bands
	 // A reading at or above 0.5 scores 1, below it 0.
	 FormulaData A10 = IF(B2 >= 0.5,1,0); A10.Name = "A10";
	
	 //BAND 2
	 FormulaData A15 = IF(B3 >= 0.5,1,0); A15.Name = "A15";
	 FormulaData A20 = IF(B4 >= 0.5,1,0); A20.Name = "A20";
	
	 //BAND 3
	 FormulaData A25 = IF(B5 >= 0.5,1,0); A25.Name = "A25";
	 FormulaData A30 = IF(B6 >= 0.5,1,0); A30.Name = "A30";
	
	 //BAND 4
	 FormulaData A35 = IF(B7 >= 0.5,1,0); A35.Name = "A35";
	 FormulaData A40 = IF(B8 >= 0.5,1,0); A40.Name = "A40";
	
	 //BAND 5
	 FormulaData A45 = IF(B9 >= 0.5,1,0); A45.Name = "A45";
	 FormulaData A50 = IF(B10 >= 0.5,1,0); A50.Name = "A50";
	
	 // Six flags set give 60 and four give 40, so a Total above 50 means at least six readings are
	 // at or above 0.5.
	 FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10.0; Total.Name = "Total";
	 Total.SetAttrs("Width2,ColorBlack");
	
	 FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA";
	 TotalA.SetAttrs("Width2,ColorRed");
		
	//XA50: Cross Above the 50 level
	 FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";
	 // A rise in Total from 40 to 60 crosses above 50 and marks Event on that bar.
	 Event.SetAttrs("Width2,ColorGreen");
		      	
        return new FormulaPackage(new FormulaData[] {Event}, "");
    }
		
		public override string LongName 
			{get { return "Event";}} 
		public override string Description 
			{get { return "";}}
	}
}
