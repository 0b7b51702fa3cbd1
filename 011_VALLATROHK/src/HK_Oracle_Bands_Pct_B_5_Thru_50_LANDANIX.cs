/*
 * Reads ten HK.HK_PctB values (line B, first argument 5 to 50 in steps of 5, second argument 2),
 * flags each at or above 0.5 as 1, and scales the count to a Total of 0 to 100. A 3-bar moving
 * average of Total acts as the signal line, and only the bars where Total crosses above it are
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Pct_B_5_Thru_50_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Pct_B_5_Thru_50_LANDANIX() :base()
		{	}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
	//BAND 1
	 FormulaData B1 = FML(DP, "HK.HK_PctB(5,2)[B]"); B1.Name = "B1";
	 // All the same but change the 5 in the code.. to 10 and move down the chain
	 FormulaData B2 = FML(DP, "HK.HK_PctB(10,2)[B]"); B2.Name = "B2";
	
	 //BAND 2
	 FormulaData B3 = FML(DP, "HK.HK_PctB(15,2)[B]"); B3.Name = "B3";
	 // Only the first argument changes from line to line, rising by 5 each time.
	 FormulaData B4 = FML(DP, "HK.HK_PctB(20,2)[B]"); B4.Name = "B4";
	
	 //BAND 3
	 FormulaData B5 = FML(DP, "HK.HK_PctB(25,2)[B]"); B5.Name = "B5";
	 FormulaData B6 = FML(DP, "HK.HK_PctB(30,2)[B]"); B6.Name = "B6";
	
	 //BAND 4
	 FormulaData B7 = FML(DP, "HK.HK_PctB(35,2)[B]"); B7.Name = "B7";
	 FormulaData B8 = FML(DP, "HK.HK_PctB(40,2)[B]"); B8.Name = "B8";
	
	 //BAND 5
	 FormulaData B9 = FML(DP, "HK.HK_PctB(45,2)[B]"); B9.Name = "B9";
	 FormulaData B10 = FML(DP, "HK.HK_PctB(50,2)[B]"); B10.Name = "B10";
		
	//DETERMINE BAND STATUS: 0 or 1
	 //BAND 1
	 FormulaData A5 = IF(B1 >= 0.5,1,0); A5.Name = "A5"; //0.5 represents the middle of the bands
	 // IF gives a 0/1 series, so a reading of exactly 0.5 counts as 1.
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
	
	 // Ten flags times 10.0 give steps of 10: seven readings at or above 0.5 make Total 70.
	 FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10.0; Total.Name = "Total";
	 Total.SetAttrs("Width2,ColorBlack");
	
	 // TotalA lags Total by averaging its last 3 bars.
	 FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA";
	 TotalA.SetAttrs("Width2,ColorRed");
		
	//LANDANIX: Cross Above signal line
	 FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
	 // Event marks the bars where Total rises through TotalA.
	 Event.SetAttrs("Width2,ColorGreen");
		      	
        return new FormulaPackage(new FormulaData[] {Event}, "");
    }
		
		public override string LongName 
			{get { return "Event";}} 
		public override string Description 
			{get { return "";}}
	}
}
