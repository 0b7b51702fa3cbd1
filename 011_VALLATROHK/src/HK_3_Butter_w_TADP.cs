/*
 * Scores the close against its 50-bar and 200-bar moving averages into Total, ranging from -3 to
 * 3. It pairs Total with the slope of a 3-period Butterworth filter of the open/close midpoint to
 * label bars long, short or neutral. It returns Total, a background fill for each state, and one
 * shaded band per nonzero score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Butter_w_TADP : FormulaBase
    {
        public HK_3_Butter_w_TADP()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			
			FormulaData ML1 = MA(CLOSE,50);
			ML1.Name = @"ML1";
			
			FormulaData ML2 = MA(CLOSE,200);
			ML2.Name = @"ML2";
			
			// When no two of ML1, ML2 and CLOSE are equal, exactly one of the six scores is
			// nonzero, because the two missing combinations cannot occur. For example, ML1 100,
			// ML2 110 and CLOSE 105 give RecP 1 and Total 1. Any equality leaves all six at 0.
			FormulaData RecP = IF(ML1<ML2 & CLOSE<ML2 & CLOSE>ML1,1,0);
			RecP.Name = @"RecP";RecP.SetAttrs(@"ColorLightGreen");
			
			FormulaData WarnP = IF(ML1>ML2 & CLOSE>ML2 & CLOSE<ML1,-1,0);
			WarnP.Name = @"WarnP";WarnP.SetAttrs(@"ColorOrange");
			
			FormulaData AcumP = IF(ML1<ML2 & CLOSE>ML2 & CLOSE>ML1,2,0);
			AcumP.Name = @"AcumP";AcumP.SetAttrs(@"ColorGreen");
			
			FormulaData DispP = IF(ML1>ML2 & CLOSE<ML2 & CLOSE<ML1,-2,0);
			DispP.Name = @"DispP";DispP.SetAttrs(@"ColorRed");
			
			FormulaData BullP = IF(ML1>ML2 & CLOSE>ML2 & CLOSE>ML1,3,0);
			BullP.Name = @"BullP";BullP.SetAttrs(@"ColorDarkGreen");
			
			FormulaData BearP = IF(ML1<ML2 & CLOSE<ML2 & CLOSE<ML1,-3,0);
			BearP.Name = @"BearP";BearP.SetAttrs(@"ColorDarkRed");
			
			FormulaData Total = RecP+WarnP+AcumP+DispP+BullP+BearP;
			Total.Name = @"Total";Total.SetAttrs(@"Width2,ColorBlack");
			
			FormulaData B1 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2,3);
			B1.Name = "B1";
			
			FormulaData A1 = IF(B1>=REF(B1,1),1,0);
			A1.Name = "A1";
			
			// Lng needs B1 flat or rising and a positive Total, and Sht needs B1 falling and a
			// negative Total. Every other bar, including any bar with Total 0, is neutral.
			FormulaData Lng = A1 == 1 & Total > 0;
			Lng.Name = "Lng";Lng.SetAttrs(@"width2,ColorCyan");
			
			FormulaData Sht = A1 == 0 & Total < 0;
			Sht.Name = "Sht";Sht.SetAttrs(@" width2,ColorMagenta");
			
			FormulaData Ntrl = Lng == 0 & Sht == 0;
			Ntrl.Name = "Ntrl";Ntrl.SetAttrs(@"width2,ColorGray");
			
			// The state backgrounds span -0.5 to 0.5 around zero, so the score bands drawn beyond
			// ±0.5 stay separate from them.
			FormulaData LightCyanBG = FILLRGN(Lng == 1,.5,-.5);
			LightCyanBG.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
			
			FormulaData LightMagentaBG = FILLRGN(Sht == 1,.5,-.5);
			LightMagentaBG.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
			
			FormulaData GrayBG = FILLRGN(Ntrl == 1,.5,-.5);
			GrayBG.SetAttrs(@"ExtendLR,Brush#FFA9A9A9");
			
			// Each up band runs from 0.5 to its score (1, 2 or 3), and each down band runs from
			// the negative score to -0.5. Higher scores therefore reach farther from the central
			// background.
			FormulaData PlotUp1 = FILLRGN(RecP,.5,1);
			PlotUp1.Name = "PlotUp1";PlotUp1.SetAttrs(@"ExtendLR,Brush#80ADFF2F");
			
			FormulaData PlotUp2 = FILLRGN(AcumP,.5,2);
			PlotUp2.Name = "PlotUp2";PlotUp2.SetAttrs(@"ExtendLR,Brush#8000FF00");
			
			FormulaData PlotUp3 = FILLRGN(BullP,.5,3);
			PlotUp3.Name = "PlotUp3";PlotUp3.SetAttrs(@"ExtendLR,Brush#80008000");
			
			FormulaData PlotDn1 = FILLRGN(WarnP,-1,-.5);
			PlotDn1.Name = "PlotDn1";PlotDn1.SetAttrs(@"ExtendLR,Brush#80FFA500");
			
			FormulaData PlotDn2 = FILLRGN(DispP,-2,-.5);
			PlotDn2.Name = "PlotDn2";PlotDn2.SetAttrs(@"ExtendLR,Brush#80FF0000");
			
			FormulaData PlotDn3 = FILLRGN(BearP,-3,-.5);
			PlotDn3.Name = "PlotDn3";PlotDn3.SetAttrs(@"ExtendLR,Brush#808B008B");
			
            // Lng, Sht and Ntrl are not returned themselves and are shown only through their
            // background fills.
            return new FormulaPackage(new[] { Total,  LightCyanBG,LightMagentaBG,GrayBG,  PlotUp1,PlotUp2,PlotUp3, PlotDn1,PlotDn2,PlotDn3 }, "");
        }
		
		public override string LongName {
            get { return "System"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
