/*
 * Sorts every bar into one of six phases by the strict order of CLOSE, ML1 and ML2, where ML1 and
 * ML2 come from MA calls on CLOSE. Run builds one series per phase and sums them into Total. It
 * then returns Total and six fill regions as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Trend_Advisor_Diamond_Phase : JalveVel.Edge.Scripting.FormulaBase
	{
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			var ML1 = MA(CLOSE,50);
				ML1.Name = "ML1";
			var ML2 = MA(CLOSE,200);
				ML2.Name = "ML2";
			// The six conditions below match the six possible strict orderings of ML1, ML2 and
			// CLOSE, so at most one phase is nonzero on a bar. For example ML1=10, CLOSE=11,
			// ML2=12 gives RecP 1, while any tie leaves all six at 0.
			var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
				RecP.Name = "RecP";
				RecP.SetAttrs("ColorLightGreen");
			var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
				WarnP.Name = "WarnP";
				WarnP.SetAttrs("ColorOrange");
			var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
				AcumP.Name = "AcumP";
				AcumP.SetAttrs("ColorGreen");
			var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
				DispP.Name = "DispP";
				DispP.SetAttrs("ColorRed");
			var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
				BullP.Name = "BullP";
				BullP.SetAttrs("ColorDarkGreen");
			var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
				BearP.Name = "BearP";
				BearP.SetAttrs("ColorDarkRed");
			// Total is therefore -3, -2, -1, 1, 2 or 3, or 0 on a tie.
			var Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
				
			// Each fill runs from zero to its phase's level, on the side of zero that matches the
			// sign.
			var SHDPRecP = FILLRGN(RecP,0,1);
				SHDPRecP.SetAttrs("ExtendLR,Brush#80ADFF2F");
			var SHDPAcumP = FILLRGN(AcumP,0,2);
				SHDPAcumP.SetAttrs("ExtendLR,Brush#8000FF00");
			var SHDPBullP = FILLRGN(BullP,0,3);
				SHDPBullP.SetAttrs("ExtendLR,Brush#80008000");

			var SHDPWarnP = FILLRGN(WarnP,-1,0);
				SHDPWarnP.SetAttrs("ExtendLR,Brush#80FFA500");
			var SHDPDispP = FILLRGN(DispP,-2,0);
				SHDPDispP.SetAttrs("ExtendLR,Brush#80FF0000");
			var SHDPBearP = FILLRGN(BearP,-3,0);
				SHDPBearP.SetAttrs("ExtendLR,Brush#808B008B");
			SETTEXTVISIBLE(Total,false);
	     
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Total,SHDPRecP,SHDPAcumP,SHDPBullP,SHDPWarnP,SHDPDispP,SHDPBearP},"");
		}
		
	    public override string LongName {
	        get { return "Phase"; }
	    }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
