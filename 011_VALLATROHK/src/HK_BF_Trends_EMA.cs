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
public class HK_BF_Trends_EMA: JalveVel.Edge.Scripting.FormulaBase
{
	public double N1;
	public double N2;
	public double N3;
	public double N4;
	
	
	
	
	
	/// <summary>
	/// Each parameter defaults as listed and is allowed from 0 to 100. N4 sets both the midline and
	/// the slowest pair, N3 and N1 set the other two pairs, and N2 smooths all three pairs.
	/// </summary>
	public HK_BF_Trends_EMA() : base()
	{
		//Instance Constructor	
		base.AddParam("N1","3","0","100","", JalveVel.Edge.Scripting.FormulaParamType.Param);
		base.AddParam("N2","5","0","100","", JalveVel.Edge.Scripting.FormulaParamType.Param);
		base.AddParam("N3","10","0","100","", JalveVel.Edge.Scripting.FormulaParamType.Param);
		base.AddParam("N4","40","0","100","", JalveVel.Edge.Scripting.FormulaParamType.Param);
		
		
		
	}
	

	public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		//Please check IDataProvider and IFunctionProvider
		//OPEN, CLOSE, HIGH, LOW, VOL, OI are in FunctionProvider.
		base.DataProvider = DP;
		
		// The midline is an EMA of the bar's open/close midpoint, not of the close.
		FormulaData MID = EMA((OPEN+CLOSE)/2,N4); MID.Name= "MID" ; MID.SetAttrs("Width3,ColorBlue");
		FormulaData Base = MID.Clone(); Base.Name = "Base";
	
		// Band width is ATR(30) further averaged over 60 bars, so the bands widen and narrow
		// slowly. Example: TR = 2 puts UB1 at Base + 3.236 and LB4 at Base - 13.7.
		FormulaData A = 1*ATR(30); A.Name = "A";
		FormulaData TR = MA(A,60); TR.Name = "TR";
		
		
		// The multipliers mirror exactly above and below Base. An edit to one side needs the same
		// edit on the other, or the bands will be asymmetric.
		FormulaData UB4 = Base + 6.85*TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false);
		FormulaData UB3 = Base + 4.25*TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false);
		FormulaData UB2 = Base + 2.618*TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2,false);
		FormulaData UB1 = Base + 1.618*TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,false);

		// Cen plots the same values as Base and MID under its own name and style.
		FormulaData Cen = Base.Clone();  Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen,false);

		FormulaData LB1 = Base - 1.618*TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1,false);
		FormulaData LB2 = Base - 2.618*TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2,false);
		FormulaData LB3 = Base - 4.25*TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3,false);
		FormulaData LB4 = Base - 6.85*TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4,false);

		// MA3 uses the same formula as MID, so the slowest pair is shaded around the midline
		// itself.
		FormulaData MA3 = EMA((OPEN+CLOSE)/2,N4); MA3.Name = "MA3"; MA3.SetAttrs("Width2,ColorBlue");
		FormulaData MA3A = EMA(MA3,N2); MA3A.Name = "MA3A"; MA3A.SetAttrs("width2,ColorRed");
		// The two fills cover opposite orderings, each drawn from the higher line down to the
		// lower. Which colour shows tells whether the average is above or below its own N2
		// smoothing.
		FormulaData t1 = FILLRGN(MA3 > MA3A, MA3, MA3A);  t1.SetAttrs("Brush#150000FF");
		FormulaData t2 = FILLRGN(MA3A > MA3, MA3A, MA3) ;   t2.SetAttrs("Brush#15FF0000");
		
		FormulaData MA2 = EMA((OPEN+CLOSE)/2,N3); MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorBlue");
		FormulaData MA2A = EMA(MA2,N2); MA2A.Name = "MA2A"; MA2A.SetAttrs("width2,ColorRed");
		FormulaData u1 = FILLRGN(MA2 > MA2A, MA2, MA2A);  u1.SetAttrs("Brush#300000FF");
		FormulaData u2 = FILLRGN(MA2A > MA2, MA2A, MA2) ;   u2.SetAttrs("Brush#30FF0000");
		
		// The brush values rise from the slow pair to the fast pair, so the fastest pair is drawn
		// most strongly on top of the others.
		FormulaData MA1 = EMA((OPEN+CLOSE)/2,N1); MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
		FormulaData MA1A = EMA(MA1,N2); MA1A.Name = "MA1A"; MA1A.SetAttrs("width2,ColorRed");
		FormulaData s1 = FILLRGN(MA1 > MA1A, MA1, MA1A);  s1.SetAttrs("Brush#600000FF");
		FormulaData s2 = FILLRGN(MA1A > MA1, MA1A, MA1) ;  s2.SetAttrs("Brush#60FF0000");
		
		SETTEXTVISIBLE(MA1,false);
		SETTEXTVISIBLE(MA1A,false);
		SETTEXTVISIBLE(MA2,false);
		SETTEXTVISIBLE(MA2A,false);
		SETTEXTVISIBLE(MA3,false);
		SETTEXTVISIBLE(MA3A,false);
		return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, MA3, MA3A, t1,t2, MA2, MA2A, u1,u2,MA1, MA1A, s1,s2},@"");
		
		
	}
	
	public override string LongName{get{ return "MA";}}
	public override string Description{get{ return "";}}

}
}
