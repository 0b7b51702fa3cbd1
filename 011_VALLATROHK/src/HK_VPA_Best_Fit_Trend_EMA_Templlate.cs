using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
/// <summary>
/// Indicator Script <br/>
/// To make your own indicator script just extend <see cref="JalveVel.Edge.Scripting.FormulaBase"/> <br/>
/// and implement your logic.
/// </summary>
/// <example>
/// <code>
/// using System;
/// using System.Collections.Generic;
/// using System.Text;
/// using JalveVel.Edge.Scripting;
/// using JalveVel.Edge.Scripting.DataProvider;
/// 
/// namespace MyNamespace
///	{
///		[UserCategoryAttribute("Your indicator category")]
///		[AddingVersionComment("2004-01-01 09:00:00", "created")]
///		[AddingVersionComment("2004-01-02 09:00:00", "added this and that.")]
///		class MyNewIndicator : FormulaBase
///		{
///			public MyNewIndicator() : base()
///			{
///				//Instance Constructor 
///			}
///			
///			//set UpdatedTime here.
///			public override DateTime UpdatedTime{ get { return DateTime.Parse(...); } }
///
///			//define FormulaData and return the FormulaPackage here.
///			public override FormulaPackage Run(IDataProvider DP)
///			{
///				//Do what you need to define new Indicator. All debuging code should be here.
///				return new FormulaPackage(new FormulaData[] { ...}, @"");
///			}
///			
///			public override string LongName{get{ return "LongName";}}
///			public override string Description{get{ return "Description";}}
///		}
///	}
/// </code>
/// </example>
[JalveVel.Edge.UserCategory("HK")]
public class HK_VPA_Best_Fit_Trend_EMA_Templlate: JalveVel.Edge.Scripting.FormulaBase
{
	
	public HK_VPA_Best_Fit_Trend_EMA_Templlate() : base()
	{
		//Instance Constructor	
	}
	

	public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		//Please check IDataProvider and IFunctionProvider
		//OPEN, CLOSE, HIGH, LOW, VOL, OI are in FunctionProvider.
		base.DataProvider = DP;

		// Each of the short, medium and long averages is compared with a 5-bar EMA of itself, so
		// each ratio is above 1 only while that average is rising against its own smoothing.
		FormulaData MAA = EMA(CLOSE,3); MAA.Name = "MAa";
		FormulaData MAB = EMA(CLOSE,10); MAB.Name = "MAb";
		FormulaData MAC = EMA(CLOSE,40); MAC.Name = "MAc" ;

		FormulaData SMDS = EMA(MAA,5); SMDS.Name = "SMDS" ;
		FormulaData SMDM = EMA(MAB,5); SMDM.Name = "SMDM" ;
		FormulaData SMDL = EMA(MAC,5); SMDL.Name = "SMDL" ;		

		FormulaData BFTS = MAA/SMDS; BFTS.Name = "BFTS"; //short term trend strength, averaged
		FormulaData BFTM = MAB/SMDM; BFTM.Name = "BFTM"; //average term trend strength, averaged
		FormulaData BFTL = MAC/SMDL; BFTL.Name = "BFTL"; //Long term trend strength, average

		// Each Con is a strict test, so a ratio of exactly 1 counts as 0, the same as falling.
		FormulaData Con1 = IF(BFTS>1, 1, 0); Con1.Name = "Con1";
		FormulaData Con2 = IF(BFTM>1, 1, 0); Con2.Name = "Con2";
		FormulaData Con3 = IF(BFTL>1, 1, 0); Con3.Name = "Con3";

		// The eight P/M terms cover all eight 0/1 combinations of Con1..Con3, and exactly one of
		// them matches on each bar. BFT is therefore one of -4..-1 or 1..4 and never 0. For
		// example, Con 1,0,1 gives P2, so BFT = 2.
		FormulaData P4 = IF((Con1 == 1) & (Con2 == 1) & (Con3 == 1), 4, 0); P4.Name = "P4";
		FormulaData M4 = IF((Con1 == 0) & (Con2 == 0) & (Con3 == 0), -4, 0); M4.Name = "M4";

		// The weight follows the longer averages: the long and medium rising with the short
		// falling still scores +3, while only the short rising scores -3.
		FormulaData P3 = IF((Con1 == 0) & (Con2 == 1) & (Con3 == 1), 3, 0); P3.Name = "P3";
		FormulaData M3 = IF((Con1 == 1) & (Con2 == 0) & (Con3 == 0), -3, 0); M3.Name = "M3";

		FormulaData P2 = IF((Con1 == 1) & (Con2 == 0) & (Con3 == 1), 2, 0); P2.Name = "P2";
		FormulaData M2 = IF((Con1 == 0) & (Con2 == 1) & (Con3 == 0), -2, 0); M2.Name = "M2";

		FormulaData P1 = IF((Con1 == 1) & (Con2 == 1) & (Con3 == 0), 1, 0); P1.Name = "P1";
		FormulaData M1 = IF((Con1 == 0) & (Con2 == 0) & (Con3 == 1), -1, 0); M1.Name = "M1";

		// If a term is added or a weight changed, every Con combination must still hit exactly one
		// term, or bars will sum to 0 or to a mixed value.
		FormulaData BFT = P4 + P3 + P2 + P1 + M4 + M3 + M2 + M1; BFT.Name = "BFT"; BFT.SetAttrs("width2,ColorBlack");
		// These are BFT shifted back 1 to 4 bars, returned as separate lines so recent scores can
		// be read against the current one.
		FormulaData R1BFT = REF(BFT,1); R1BFT.Name = "R1BFT"; R1BFT.SetAttrs("width2,ColorBlack");
		FormulaData R2BFT = REF(BFT,2); R2BFT.Name = "R2BFT"; R2BFT.SetAttrs("width2,ColorBlack");
		FormulaData R3BFT = REF(BFT,3); R3BFT.Name = "R3BFT"; R3BFT.SetAttrs("width2,ColorBlack");
		FormulaData R4BFT = REF(BFT,4); R4BFT.Name = "R4BFT"; R4BFT.SetAttrs("width2,ColorBlack");

		// This is 1 on the bar where BFT crosses above 0, -1 where it crosses below, and 0
		// otherwise. Because BFT skips 0, each cross is a direct jump between a negative and a
		// positive score.
		FormulaData XBFT = IF(CROSSABOVE(BFT,0), 1, IF(CROSSBELOW(BFT,0), -1, 0)); XBFT.Name = "XBFT";
		
		
		
		SETHLINE(0);
		SETTEXTVISIBLE(BFT, false);
				
		// The bands are stacked per level, so a bar at 3 is covered by the R0, R1 and R2 fills and
		// its shading builds up toward the extremes.
		FormulaData R0 = FILLRGN(BFT>0, BFT, 0);  R0.SetAttrs("Brush#2500FFFF");
		FormulaData B0 = FILLRGN(BFT<0, BFT, 0);  B0.SetAttrs("Brush#25FF00FF");
		
		FormulaData R1 = FILLRGN(BFT>1, BFT, 1);  R1.SetAttrs("Brush#2500FFFF");
		FormulaData B1 = FILLRGN(BFT<-1, BFT, -1);  B1.SetAttrs("Brush#25FF00FF");
		
		FormulaData R2 = FILLRGN(BFT>2, BFT, 2);  R2.SetAttrs("Brush#2500FFFF");
		FormulaData B2 = FILLRGN(BFT<-2, BFT, -2);  B2.SetAttrs("Brush#25FF00FF");
		
		FormulaData R3 = FILLRGN(BFT>3, BFT, 3);  R3.SetAttrs("Brush#2500FFFF");
		FormulaData B3 = FILLRGN(BFT<-3, BFT, -3);  B3.SetAttrs("Brush#25FF00FF");

		
		return new FormulaPackage(new FormulaData[]{BFT,R1BFT, R2BFT, R3BFT, R4BFT, XBFT,R0,B0,R1,B1,R2,B2,R3,B3},@"");
		
		

		
	}
	
	public override string LongName{get{ return "Template";}}
	public override string Description{get{ return "";}}
}



}
