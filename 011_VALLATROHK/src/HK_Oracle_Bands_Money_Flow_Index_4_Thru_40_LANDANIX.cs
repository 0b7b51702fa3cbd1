/*
 * Scores each bar from 0 to 100 by how many of ten money-flow readings sit at or above 50, and
 * signals when that score crosses above TotalA, which is MA(Total,3). Typical price times V gives
 * a flow per bar, which is split by the direction of typical price. Both halves go through MA over
 * windows of 4 to 40 bars, and each ratio becomes a 0 to 100 reading. Only Event is returned;
 * every other series is an intermediate step.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_4_Thru_40_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Money_Flow_Index_4_Thru_40_LANDANIX() : base() { }
			
		public override FormulaPackage Run(IDataProvider DP)
		{
		DataProvider = DP;
		
		FormulaData TP = (HIGH + LOW + CLOSE)/3; TP.Name = "TP";
		FormulaData LTP = REF(TP,1); LTP.Name = "LTP";
		FormulaData MF = TP * V; MF.Name = "MF";
		FormulaData PMF = IF(TP > LTP,MF,0); PMF.Name = "PMF";
		// A bar whose typical price equals the previous bar's counts as negative flow, so ties
		// never reach PMF.
		FormulaData NMF = IF(TP <= LTP,MF,0); NMF.Name = "NMF";
		
		// The window runs 4 to 40 in steps of 4 while the name suffix runs 5 to 50, so MR20 uses a
		// window of 16 and MR50 a window of 40.
		FormulaData MR5 = MA(PMF,4)/MA(NMF,4); MR5.Name="MR5";
		// Worked example: MR of 3 gives 100 - 100/4 = 75, and MR of 1 gives exactly 50, so a
		// reading reaches 50 once MR is at least 1.
		FormulaData MFI5 = 100 - (100/(1 + MR5)); MFI5.Name = "MFI5";
		FormulaData MR10 = MA(PMF,8)/MA(NMF,8); MR10.Name="MR10";
		FormulaData MFI10 = 100 - (100/(1 + MR10)); MFI10.Name = "MFI10";
		FormulaData MR15 = MA(PMF,12)/MA(NMF,12); MR15.Name="MR15";
		FormulaData MFI15 = 100 - (100/(1 + MR15)); MFI15.Name = "MFI15";
		FormulaData MR20 = MA(PMF,16)/MA(NMF,16); MR20.Name="MR20";
		FormulaData MFI20 = 100 - (100/(1 + MR20)); MFI20.Name = "MFI20";
		FormulaData MR25 = MA(PMF,20)/MA(NMF,20); MR25.Name="MR25";
		FormulaData MFI25 = 100 - (100/(1 + MR25)); MFI25.Name = "MFI25";
		FormulaData MR30 = MA(PMF,24)/MA(NMF,24); MR30.Name="MR30";
		FormulaData MFI30 = 100 - (100/(1 + MR30)); MFI30.Name = "MFI30";
		FormulaData MR35 = MA(PMF,28)/MA(NMF,28); MR35.Name="MR35";
		FormulaData MFI35 = 100 - (100/(1 + MR35)); MFI35.Name = "MFI35";
		FormulaData MR40 = MA(PMF,32)/MA(NMF,32); MR40.Name="MR40";
		FormulaData MFI40 = 100 - (100/(1 + MR40)); MFI40.Name = "MFI40";
		FormulaData MR45 = MA(PMF,36)/MA(NMF,36); MR45.Name="MR45";
		FormulaData MFI45 = 100 - (100/(1 + MR45)); MFI45.Name = "MFI45";
		FormulaData MR50 = MA(PMF,40)/MA(NMF,40); MR50.Name="MR50";
		FormulaData MFI50 = 100 - (100/(1 + MR50)); MFI50.Name = "MFI50";
		
		FormulaData A5  = IF(MFI5 >= 50 ,1,0); A5.Name = "A5";
		FormulaData A10 = IF(MFI10 >= 50,1,0); A10.Name = "A10";
		FormulaData A15 = IF(MFI15 >= 50,1,0); A15.Name = "A15";
		FormulaData A20 = IF(MFI20 >= 50,1,0); A20.Name = "A20";
		FormulaData A25 = IF(MFI25 >= 50,1,0); A25.Name = "A25";
		FormulaData A30 = IF(MFI30 >= 50,1,0); A30.Name = "A30";
		FormulaData A35 = IF(MFI35 >= 50,1,0); A35.Name = "A35";
		FormulaData A40 = IF(MFI40 >= 50,1,0); A40.Name = "A40";
		FormulaData A45 = IF(MFI45 >= 50,1,0); A45.Name = "A45";
		FormulaData A50 = IF(MFI50 >= 50,1,0); A50.Name = "A50";
		
		// Each flag is 0 or 1, so Total moves in steps of 10 from 0 to 100; seven flags set gives
		// 70.
		FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");
					
		FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");
		
		// The score is tested against TotalA, its own 3-bar MA, rather than a fixed level, so the
		// signal follows changes in the score.
		FormulaData Event = CROSSABOVE(Total,TotalA); Event.Name = "Event";
		Event.SetAttrs("ColorGreen");
			
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get {return ""; }
		}
	}

}
