/*
 * Compares a fast band of two Butterworth-filtered midpoint lines (lookbacks N1 and N6) with a
 * slow band (lookbacks N7 and N12). It reports the gap between the bands when they do not overlap.
 * Run builds the four lines, takes each band's upper and lower edge, and returns the gap plus two
 * fill regions, one for positive and one for negative gaps.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Guppy_MMA_Buttered_Investor_vs_Trader : FormulaBase
    {
        public HK_Guppy_MMA_Buttered_Investor_vs_Trader()
        {
            AddParam("N1", "3", "0", "100", "");
            AddParam("N12", "60", "0", "100", "");
            AddParam("N6", "15", "0", "100", "");
            AddParam("N7", "30", "0", "100", "");
        }
        public override string LongName => "";
        public override string Description => "";
        public double N1;
        public double N12;
        public double N6;
        public double N7;

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            #region var declarations
            FormulaData A1;FormulaData A6;FormulaData B1;FormulaData B6;FormulaData Amax;FormulaData Amin;FormulaData Bmax;FormulaData Bmin;FormulaData IvsT;FormulaData IvsT_Plot;FormulaData IvsT_Hist;
            #endregion
            A1 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N1);
            A1.Name = "A1";
            A1.SetAttrs("width2,ColorCyan");
            A6 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N6);
            A6.Name = "A6";
            A6.SetAttrs("width2,ColorCyan");
            B1 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N7);
            B1.Name = "B1";
            B1.SetAttrs("width2,ColorBlue");
            B6 = BUTTERWORTHFILTER_2POLE(((OPEN+CLOSE)/2),N12);
            B6.Name = "B6";
            B6.SetAttrs("width2,ColorBlue");
            // Upper and lower edge of each band, taken bar by bar across its two lines.
            Amax = MAX(new []{ A1,A6});
            Amax.Name = "Amax";
            Amin = MIN(new []{ A1,A6});
            Amin.Name = "Amin";
            Bmax = MAX(new []{ B1,B6});
            Bmax.Name = "Bmax";
            Bmin = MIN(new []{ B1,B6});
            Bmin.Name = "Bmin";
            // The gap is Amin-Bmax when the whole fast band sits above the slow band, Amax-Bmin
            // (negative) when it sits wholly below, and 0 when the bands overlap. Example: A at
            // 105 and 102 with B at 100 and 98 gives 102-100 = 2; A at 95 and 96 with the same B
            // gives 96-98 = -2.
            IvsT = IF((Amin>Bmax),Amin-Bmax,IF((Amax<Bmin),Amax-Bmin,0));
            IvsT.Name = "IvsT";
            IvsT.SetAttrs("width2,ColorBlack");
            // Fills between the gap line and zero, one region where the gap is positive and one
            // where it is negative.
            IvsT_Plot = FILLRGN((IvsT>0),IvsT,0);
            IvsT_Plot.SetAttrs("Brush#5000FFFF");
            IvsT_Hist = FILLRGN((IvsT<0),IvsT,0);
            IvsT_Hist.SetAttrs("Brush#50FF00FF");
            return new FormulaPackage(new FormulaData[]{IvsT,IvsT_Plot,IvsT_Hist}, "");
        }
    }
}
