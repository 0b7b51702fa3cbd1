/*
 * Ranks each bar by the ordering of four smoothed typical-price series and flags bars where the
 * rank climbs to -1 from a lower value. The series and ranks are built in the same way as in the
 * +5 formula. Total sums ten rank series, of which at most one is non-zero on a bar. Only Event is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_PLDots_Rank_Rising_M1 : FormulaBase
{
	public HK_PLDots_Rank_Rising_M1 ()
	{
	}
	
	/// <summary>
	/// //-1级排位打点提醒
	/// </summary>
	public override FormulaPackage Run (IDataProvider DP)
	{
		DataProvider = DP;

		// Every series is taken from the previous bar via REF(...,1), so the ranks only use
		// completed bars.
		FormulaData SMA4 = REF(MA((H+L+C)/3,60),1);
		SMA4.Name = "SMA4";
		SMA4.SetAttrs("width2,ColorBlue");

		FormulaData SMA3 = REF(MA((H+L+C)/3,15),1);
		SMA3.Name = "SMA3";
		SMA3.SetAttrs("Width2,ColorRed");

		FormulaData SMA1 = REF(MA((H+L+C)/3,3),1);
		SMA1.Name = "SMA1";
		SMA1.SetAttrs("Width2,ColorLime");

		// Comparing SMA1 with SMA2 compares the 3-bar average with its own value one bar earlier.
		FormulaData  SMA2 = REF(SMA1,1);
		SMA2.Name = "SMA2";
		SMA2.SetAttrs("Width2,ColorDarkGreen");

		// Conditions use strict '>', so any two equal series fail every chain and Total becomes 0
		// for that bar.
		FormulaData P5= IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);
		P5.Name = "P5";
		P5.SetAttrs("Width2,PointDot,ColorGreen");

		FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);
		Con4A.Name = "Con4A";

		FormulaData Con4B	=	IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);
		Con4B.Name = "Con4B";
		 
		FormulaData Con4C	=	IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);
		Con4C.Name = "Con4C";
		 
		FormulaData P4	=	Con4A+Con4B+Con4C;
		P4.Name = "P4";
		P4.SetAttrs("Width2,PointDot,ColorGreen");

		FormulaData P3	=	IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);
		P3.Name = "P3";
		P3.SetAttrs("Width2,PointDot,ColorGreen");

		FormulaData Con2A	=	IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);
		Con2A.Name = "Con2A";
		 
		FormulaData Con2B	=	IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);
		Con2B.Name = "Con2B";
		 
		FormulaData Con2C	=	IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);
		Con2C.Name = "Con2C";
		 
		FormulaData Con2D	=	IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);
		Con2D.Name = "Con2D";
		 
		FormulaData P2	=	Con2A+Con2B+Con2C+Con2D;
		P2.Name = "P2";
		P2.SetAttrs("Width2,PointDot,ColorGreen");

		FormulaData Con1A	=	IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);
		Con1A.Name = "Con1A";
		 
		FormulaData Con1B	=	IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);
		Con1B.Name = "Con1B";
		 
		FormulaData P1	=	Con1A+Con1B;
		P1.Name = "P1";
		P1.SetAttrs("Width2,PointDot,ColorGreen");

		
		//卖出反方向
		FormulaData M5	=	IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);
		M5.Name = "M5";
		M5.SetAttrs("Width2,PointDot,ColorRed");

		// Each negative rank equals the positive rank of the reversed ordering negated. For
		// example, ConM4C (4>3>1>2) is Con4C (2>1>3>4) reversed.
		FormulaData ConM4A	=	IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);
		ConM4A.Name = "ConM4A";
		 
		FormulaData ConM4B	=	IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);
		ConM4B.Name = "ConM4B";
		 
		FormulaData ConM4C	=	IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);
		ConM4C.Name = "ConM4C";
		 
		FormulaData M4	=	ConM4A+ConM4B+ConM4C;
		M4.Name = "M4";
		M4.SetAttrs("Width2,PointDot,ColorRed");
		 
		FormulaData M3	=	IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);
		M3.Name = "M3";
		M3.SetAttrs("Width2,PointDot,ColorRed");

		FormulaData ConM2A	=	IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);
		ConM2A.Name = "ConM2A";
		 
		FormulaData ConM2B	=	IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);
		ConM2B.Name = "ConM2B";
		 
		FormulaData ConM2C	=	IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);
		ConM2C.Name = "ConM2C";
		 
		FormulaData ConM2D	=	IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);
		ConM2D.Name = "ConM2D";
		 
		FormulaData M2	=	ConM2A+ConM2B+ConM2C+ConM2D;
		M2.Name = "M2";
		M2.SetAttrs("Width2,PointDot,ColorRed");
		 
		FormulaData ConM1A	=	IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);
		ConM1A.Name = "ConM1A";
		 
		FormulaData ConM1B	=	IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);
		ConM1B.Name = "ConM1B";
		 
		FormulaData M1	=	ConM1A+ConM1B;
		M1.Name = "M1";
		M1.SetAttrs("Width2,PointDot,ColorRed");

		// Because the chains are mutually exclusive, the sum is one rank rather than an
		// accumulation. For example, SMA2>SMA3>SMA4>SMA1 matches only ConM1A and gives Total=-1.
		FormulaData Total	=	P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
		Total.Name = "Total";
		Total.SetAttrs("ColorBlack");

		// Only values -2 to -5 on the prior bar count as lower. Example: Total -3 then -1 fires. 0
		// then -1 does not, and -1 then -1 does not.
		FormulaData Event	=	Total==-1 & REF(Total,1)<-1;
		Event.Name = "Event";

		return new FormulaPackage(new FormulaData[] {Event}, "");
	}
	
	/// <summary>
	/// LongName matches the Name given to the single returned series.
	/// </summary>
	public override string LongName {
		get {
			return "Event";
		}
	}
	
	public override string Description {
		get {
			return "";
		}
	}
}
}
