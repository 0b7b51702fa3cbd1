/*
 * Classifies each bar into one of six ordered phases from CLOSE, ML1 and ML2, with ML1 and ML2
 * each computed by EMA on CLOSE. Run sums the six phase series into a Total line and packages it
 * with one fill region per phase.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Trend_Advisor_Diamond_Phase_Close_6_EMA_18_EMA : JalveVel.Edge.Scripting.FormulaBase
	{
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			var ML1 = EMA(CLOSE,6);
				ML1.Name = "ML1";
			var ML2 = EMA(CLOSE,18);
				ML2.Name = "ML2";
			// Every ordering of ML1, ML2 and CLOSE without ties satisfies exactly one of the six
			// tests. For example ML1=8, ML2=9, CLOSE=10 gives AcumP 2, and if any two values are
			// equal the bar stays at 0.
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
			// Total takes a value from -3 to 3, and it is zero only when a tie occurs.
			var Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
				
			// The positive phases fill upward from 0, and the negative phases fill downward to 0.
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
	     
			// Total is listed ahead of the six fills, positive side first.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Total,SHDPRecP,SHDPAcumP,SHDPBullP,SHDPWarnP,SHDPDispP,SHDPBearP},"");
		}
		
	    public override string LongName {
	        get { return ""; }
	    }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
