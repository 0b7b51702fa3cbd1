/*
 * Labels each bar long, short or neutral from two inputs: the slope of a 3-period Butterworth
 * filter of the open/close midpoint, and a 65-bar moving-average trend test. It returns the three
 * state flags and a background fill for each state. It also returns three nested bands that show
 * the fast slope, the trend and the slope of a 15-period filter separately.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Butter_w_3CC_65Trend : FormulaBase
    {
        public HK_3_Butter_w_3CC_65Trend()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			
			FormulaData B1 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2,3);
			B1.Name = "B1";
			
			FormulaData B2 = BUTTERWORTHFILTER_2POLE( (OPEN+CLOSE)/2,15);
			B2.Name = "B2";
			
			// A1 is 1 when B1 is flat or rising against the previous bar, so an unchanged value
			// counts as up.
			FormulaData A1 = IF(B1>=REF(B1,1),1,0);
			A1.Name = "A1";
			
			FormulaData A2 = IF(B2>=REF(B2,1),1,0);
			A2.Name = "A2";
			
			// A sum above 2 over 3 bars means all three closes are on the same side of the 65-bar
			// average. For example, closes above, above and below give a sum of 2 and TD is 0.
			FormulaData TD = IF(SUM(C<MA(C,65),3)>2,-1,IF(SUM(C>MA(C,65),3)>2,1,0));
			TD.Name = "TD";TD.SetAttrs(@"colorstick");
			
			FormulaData Lng = A1 == 1 & TD == 1;
			Lng.Name = "Lng";Lng.SetAttrs(@"Width2,ColorCyan");
			
			// Ntrl is 1 whenever neither Lng nor Sht holds, so exactly one of the three flags is 1
			// on each bar.
			FormulaData Sht = A1 == 0 & TD == -1;
			Sht.Name = "Sht";Sht.SetAttrs(@"Width2,ColorMagenta");
			
			FormulaData Ntrl = Lng == 0 & Sht == 0;
			Ntrl.Name = "Ntrl";Ntrl.SetAttrs(@"width2,ColorGray");
			
			FormulaData LightCyanBG = FILLRGN(Lng == 1,1,0);
			LightCyanBG.SetAttrs(@"ExtendLR,Brush#5500FFFF");
			
			FormulaData LightMagentaBG = FILLRGN(Sht == 1,1,0);
			LightMagentaBG.SetAttrs(@"ExtendLR,Brush#50FF00FF");
			
			FormulaData GrayBG = FILLRGN(Ntrl == 1,1,0);
			GrayBG.SetAttrs(@"ExtendLR,Brush#75A9A9A9");
			
			// The bands span 0.15 to 0.85, 0.3 to 0.7 and 0.4 to 0.6, so the three layers nest and
			// all stay visible. A2 appears only in the innermost band and has no effect on the
			// states.
			FormulaData PlotUp1 = FILLRGN(A1 == 1,0.85,0.15);
			PlotUp1.SetAttrs(@"ExtendLR,Brush#5000FFFF");
			
			FormulaData PlotDn1 = FILLRGN(A1 == 0,0.85,0.15);
			PlotDn1.SetAttrs(@"ExtendLR,Brush#50FF00FF");
			
			FormulaData PlotUp2 = FILLRGN(TD == 1,0.7,0.3);
			PlotUp2.SetAttrs(@"ExtendLR,Brush#9000FF00");
			
			FormulaData PlotDn2 = FILLRGN(TD == -1,0.7,0.3);
			PlotDn2.SetAttrs(@"ExtendLR,Brush#90B22222");
			
			FormulaData LightCyanPlot = FILLRGN(A2 == 1,0.6,0.4);
			LightCyanPlot.SetAttrs(@"ExtendLR,Brush#700000FF");
			
			FormulaData LightMagentaPlot = FILLRGN(A2 == 0,0.6,0.4);
			LightMagentaPlot.SetAttrs(@"ExtendLR,Brush#70FF0000");

            return new FormulaPackage(new[] { Lng,Sht,Ntrl,  LightCyanBG,LightMagentaBG,GrayBG,  PlotUp1,PlotDn1,PlotUp2,PlotDn2, LightCyanPlot,LightMagentaPlot }, "");
        }
		
		public override string LongName {
            get { return "System"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
