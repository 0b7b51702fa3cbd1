/*
 * Fetches the BinL and BinS series of the HK_3_Bar_Net_Binary formula on weekly bars and returns
 * them as two black lines. Each line gets a shaded region between zero and the line that is drawn
 * while the line is positive.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Bar_Net_Binary_WKLY : FormulaBase
    {
        public HK_3_Bar_Net_Binary_WKLY()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			// Pulls the BinL and BinS series of LANDERA.HK_3_Bar_Net_Binary on weekly bars.
			// Renaming those outputs there breaks these lookups.
			FormulaData BinLw = FML("HK.HK_3_Bar_Net_Binary[BinL]#Week1");
			BinLw.Name = "BinLw";
			BinLw.SetAttrs(@"ColorBlack");
            
			FormulaData BinSw = FML("HK.HK_3_Bar_Net_Binary[BinS]#Week1");
			BinSw.Name = "BinSw";
			BinSw.SetAttrs(@"ColorBlack");
			
			// This fills between 0 and BinLw only on bars where BinLw is above zero; on bars where
			// it is zero or below, nothing is drawn.
			FormulaData PlotUp1 = FILLRGN(BinLw > 0,0,BinLw);
			PlotUp1.SetAttrs(@"ExtendLR,Brush#50008000");
			
			// This mirrors the fill above for the short series, with a different brush.
			FormulaData PlotDn1 = FILLRGN(BinSw > 0,0,BinSw);
			PlotDn1.SetAttrs(@"ExtendLR,Brush#50800000");
			
            return new FormulaPackage(new[] { BinLw,BinSw,PlotUp1,PlotDn1 }, "");
        }
		
		public override string LongName {
            get { return "System"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
