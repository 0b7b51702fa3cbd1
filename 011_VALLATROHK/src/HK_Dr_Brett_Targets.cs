/*
 * Plots a pivot level and the prior bar's high and low, plus four shaded bands placed
 * symmetrically around the prior bar's midpoint. The band widths scale with range1, which is
 * either the prior bar's range or the mean range of the five prior bars. FIVEDAYRANGE picks
 * between the two.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Dr_Brett_Targets : FormulaBase
	{
		public double FIVEDAYRANGE;

		public HK_Dr_Brett_Targets()
		{
			AddParam("fivedayrange","5","0","100","",FormulaParamType.Integer); 
		}
		

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Statements
			FormulaData ph = REF(HIGH,1); 
			ph.Name = "ph";
			FormulaData pl = REF(LOW,1); 
			pl.Name = "pl";
			FormulaData pc = REF(CLOSE,1); 
			pc.Name = "pc";
			// The prior close is weighted twice, so ph=110, pl=100 and pc=106 give (110+100+212)/4
			// = 105.5.
			FormulaData pivotlevel = (ph +pl +2 * pc) / 4; 
			pivotlevel.Name = "pivotlevel";
			pivotlevel.SetAttrs("Width2,ColorBlack");
			FormulaData priorhigh = ph.Clone();
			priorhigh.Name = "priorhigh";
			priorhigh.SetAttrs("Width2,ColorGreen");
			FormulaData priorlow = pl.Clone();
			priorlow.Name = "priorlow";
			priorlow.SetAttrs("Width2,ColorRed");
			FormulaData ph2 = REF(HIGH,2); 
			ph2.Name = "ph2";
			FormulaData ph3 = REF(HIGH,3); 
			ph3.Name = "ph3";
			FormulaData ph4 = REF(HIGH,4); 
			ph4.Name = "ph4";
			FormulaData ph5 = REF(HIGH,5); 
			ph5.Name = "ph5";
			FormulaData pl2 = REF(LOW,2); 
			pl2.Name = "pl2";
			FormulaData pl3 = REF(LOW,3); 
			pl3.Name = "pl3";
			FormulaData pl4 = REF(LOW,4); 
			pl4.Name = "pl4";
			FormulaData pl5 = REF(LOW,5); 
			pl5.Name = "pl5";
			// This is the mean of the high-minus-low spans of the bars at REF offsets 1 to 5.
			FormulaData avgrange5 = (ph - pl + ph2 - pl2 + ph3 - pl3 + ph4 - pl4 + ph5 - pl5) / 5; 
			avgrange5.Name = "avgrange5";
			// Only a value of exactly 5 selects avgrange5; any other value, such as 0, uses ph -
			// pl alone.
			FormulaData range1 = IF(FIVEDAYRANGE == 5,avgrange5,ph - pl); 
			range1.Name = "range1";
			FormulaData yestavg = (ph + pl) / 2; 
			yestavg.Name = "yestavg";
			// With ph=110 and pl=100, yestavg is 105 and range1 is 10. That gives s1/r1 =
			// 97.5/112.5, s2/r2 = 95/115 and s3/r3 = 92.5/117.5.
			FormulaData s1 = yestavg - 0.75 * range1; 
			s1.Name = "s1";
			FormulaData r1 = yestavg + 0.75 * range1; 
			r1.Name = "r1";
			FormulaData r2 = yestavg + 1 * range1; 
			r2.Name = "r2";
			FormulaData s2 = yestavg - 1 * range1; 
			s2.Name = "s2";
			FormulaData r3 = yestavg + 1.25 * range1; 
			r3.Name = "r3";
			FormulaData s3 = yestavg - 1.25 * range1; 
			s3.Name = "s3";
			// A condition of 1 fills on every bar. The four bands span s3 to s2, s2 to s1, r1 to
			// r2 and r2 to r3, which leaves s1 to r1 unshaded. Only these fills, and not the s and
			// r lines themselves, go into the package.
			FormulaData EC1 = FILLRGN(1,s3,s2); 
			EC1.SetAttrs("ExtendLR,Brush#70008000");
			FormulaData EC2 = FILLRGN(1,s2,s1); 
			EC2.SetAttrs("ExtendLR,Brush#35008000");
			FormulaData EC3 = FILLRGN(1,r1,r2); 
			EC3.SetAttrs("ExtendLR,Brush#35800000");
			FormulaData EC4 = FILLRGN(1,r2,r3); 
			EC4.SetAttrs("ExtendLR,Brush#70800000");
		    return new FormulaPackage(new FormulaData[] { pivotlevel,priorhigh,priorlow, EC1,EC2,EC3,EC4 }, "");
   	
		}
		public override string LongName => "Plot on Price";

		public override string Description => "";
	}
}
