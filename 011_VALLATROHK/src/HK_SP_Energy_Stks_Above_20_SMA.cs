/*
 * Plots one symbol's "C" series against its SMA over N, with a fixed line at 50 and shaded bands.
 * One band fills between the two lines, chosen by which line is higher; the other fills down to 50
 * where both lines lie on the same side of it. Run reads SYM1 and N from the fields as they stand.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_SP_Energy_Stks_Above_20_SMA : FormulaBase
	{
		#region Script Parameters
		public double N = 0;
		public string SYM1 = "";
		#endregion
		
		#region Constructor
		public HK_SP_Energy_Stks_Above_20_SMA()
		{
			// Sym1 defaults to $SETW; N defaults to 10, with 3 and 100 passed as its range.
			AddParam("Sym1","$SETW","","","",FormulaParamType.Symbol);
			AddParam("N","10","3","100","",FormulaParamType.Double);
		}
		#endregion
		
		#region Run Method
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so that FML, SMA and the calls after them use the provider that Run
			// was given.
			DataProvider = DP;
			//------------------------------------------
			
			FormulaData aa = FML(SYM1,"C");
			aa.Name = "AA";
			aa.SetAttrs("Width2,ColorBlue");
			FormulaData aaAvg = SMA(aa,N);
			aaAvg.Name = "AAAvg";
			aaAvg.SetAttrs("Width2,ColorRed");
			
			FormulaData upArrow = FILLRGN(aa > aaAvg, aa, aaAvg);
			upArrow.SetAttrs("Brush#500000FF");
			// Where aa equals aaAvg, neither band is filled: both comparisons are strict.
			FormulaData downArrow = FILLRGN(aa < aaAvg, aa, aaAvg);
			downArrow.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(aa,false);
			SETTEXTVISIBLE(aaAvg,false);
			
			
			FormulaData midPt = (FormulaData)50;
			midPt.Name = "F";
			midPt.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(midPt,false);
			
			FormulaData mx = MAX(new FormulaData[] {aa,aaAvg});
			mx.Name = "Mx";
			FormulaData mn = MIN(new FormulaData[] {aa,aaAvg});
			mn.Name = "Mn";
			
			// mn > 50 holds only when both lines exceed 50; aa 62 with aaAvg 55 gives mn 55 and
			// fills from 50 to 55, while aa 45 with aaAvg 52 fills neither side.
			FormulaData blueUp = FILLRGN(mn > 50.0, mn, (FormulaData)50.0);
			blueUp.SetAttrs("Brush#100000FF");
			FormulaData redDown = FILLRGN(mx < 50.0, mx, (FormulaData)50.0);
			redDown.SetAttrs("Brush#10FF0000");
			
			//------------------------------------------	
			return new FormulaPackage(new FormulaData[] {aa,aaAvg,upArrow,downArrow,midPt,blueUp,redDown},"");
		}
		#endregion 
		
		#region Properties
		public override string LongName
		{
			get { return "Osc"; }
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
}
