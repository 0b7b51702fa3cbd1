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
public class HK_VPA_BF_Trends_EMA_Binary: JalveVel.Edge.Scripting.FormulaBase
{
	
	public HK_VPA_BF_Trends_EMA_Binary() : base()
	{
		//Instance Constructor	
	}
	

	public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		//Please check IDataProvider and IFunctionProvider
		//OPEN, CLOSE, HIGH, LOW, VOL, OI are in FunctionProvider.
		base.DataProvider = DP;

		FormulaData MAA = EMA(CLOSE,3); MAA.Name = "Ssma3";
		FormulaData MAB = EMA(CLOSE,10); MAB.Name = "Ssma10";
		FormulaData MAC = EMA(CLOSE,40); MAC.Name = "Ssma40" ;

		FormulaData SMDS = EMA(MAA,5); SMDS.Name = "SMDS" ;
		FormulaData SMDM = EMA(MAB,5); SMDM.Name = "SMDM" ;
		FormulaData SMDL = EMA(MAC,5); SMDL.Name = "SMDL" ;		

		FormulaData BFTS = MAA/SMDS; BFTS.Name = "BFTS"; //short term trend strength, averaged
		FormulaData BFTM = MAB/SMDM; BFTM.Name = "BFTM"; //average term trend strength, averaged
		FormulaData BFTL = MAC/SMDL; BFTL.Name = "BFTL"; //Long term trend strength, average

		// The comparisons here are strict on both sides, unlike the 0/1 Cons, so a ratio exactly
		// equal to 1 matches no term and that bar's BFT is 0.
		FormulaData P4 = IF( (BFTS>1) & (BFTM>1) & (BFTL>1), 4, 0) ; P4.Name = "P4";
		FormulaData M4 = IF( (BFTS<1) & (BFTM<1) & (BFTL<1), -4, 0 ) ; M4.Name = "M4"; 

		// The weights match the sibling script: the longer averages dominate, so the short falling
		// against the medium and long rising still gives +3.
		FormulaData P3 = IF( (BFTS<1) & (BFTM>1) & (BFTL>1), 3 , 0 ) ; P3.Name = "P3"; 
		FormulaData M3 = IF( (BFTS>1) & (BFTM<1) & (BFTL<1), -3, 0 ) ; M3.Name = "M3";;

		FormulaData P2 = IF( (BFTS>1) & (BFTM<1) & (BFTL>1), 2, 0 ) ; P2.Name = "P2";;
		FormulaData M2 = IF( (BFTS<1) & (BFTM>1) & (BFTL<1), -2, 0 ) ; M2.Name = "M2";;

		FormulaData P1 = IF( (BFTS>1) & (BFTM>1) & (BFTL<1), 1, 0 ) ; P1.Name = "P1";;
		FormulaData M1 = IF( (BFTS<1) & (BFTM<1) & (BFTL>1), -1, 0 ) ; M1.Name = "M1";;

		// The sum ranges from -4 to +4, and each bar gets at most one nonzero term. Example: BFTS
		// 1.02, BFTM 1.01, BFTL 0.98 gives P1, so BFT = 1.
		FormulaData BFT = P4 + P3 + P2 + P1 + M4 + M3 + M2 + M1; BFT.Name = "BFT"; BFT.SetAttrs("Width2,ColorGray");

		// NaN leaves a gap where the condition fails, so the blue and red part-lines each draw
		// only their own side of zero. A bar at 0 appears only on the gray BFT line.
		FormulaData BFTUp = IF(BFT>0,BFT,double.NaN); BFTUp.Name = "BFTUp"; BFTUp.SetAttrs("Width2,Partline,ColorBlue");
		FormulaData BFTDn = IF(BFT<0,BFT,double.NaN); BFTDn.Name = "BFTDn"; BFTDn.SetAttrs("Width2,Partline,ColorRed");
		
		// The fill runs between BFT and zero, one colour above and one below, with a single level
		// only.
		FormulaData R0 = FILLRGN(BFT>0, BFT, 0);  R0.SetAttrs("Brush#500000FF");
		FormulaData B0 = FILLRGN(BFT<0, BFT, 0);  B0.SetAttrs("Brush#50FF0000");
		
		
		
		SETTEXTVISIBLE(BFT, false);
		SETTEXTVISIBLE(BFTUp, false);
		SETTEXTVISIBLE(BFTDn, false);
		
		return new FormulaPackage(new FormulaData[]{BFT, BFTUp, BFTDn, R0,B0},@"");
		

		
		
	}
	
	public override string LongName{get{ return "Binary";}}
	public override string Description{get{ return "";}}
}
}
