/*
 * Draws a chart overlay made of a lookback band and five exponential averages. Run sets the data
 * provider first. It then builds four band lines from the previous bar's highs and lows over PER
 * bars, plus their midline and two shaded zones. Next it averages each bar's open, high, low and
 * close and smooths that value with EMAs of five lengths. The plotted lines and fills all go back
 * in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")] 
    public class HK_5_EMA : FormulaBase
    {		
       
        /// <summary>
        /// Lookback in bars for the four band lines built at the start of Run.
        /// </summary>
        public double PER;        

        public HK_5_EMA()
        {
          AddParam("Per", "60", "0", "100", "");
        }    

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any HIGH, LOW or indicator call in this method.
            DataProvider = DP;

            // REF(..., 1) shifts by one bar, so the current bar never moves its own band; hh and
            // ll are the outer extremes, hl and lh the inner ones.
            FormulaData hh = HHV(REF(HIGH, 1), PER); hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack"); 
            FormulaData hl = HHV(REF(LOW, 1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");  
            FormulaData lh = LLV(REF(HIGH, 1), PER); lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");  
            FormulaData ll = LLV(REF(LOW, 1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack");
            // Halfway from lh to hl: lh 101 and hl 105 give Height 4 and DCA2 103; if lh exceeds
            // hl, Height is negative and DCA2 is still their midpoint.
            FormulaData Height = hl - lh; Height.Name = "Height";
            FormulaData DCA2 = lh + Height*0.5; DCA2.Name = "DCA2"; DCA2.SetAttrs("Width2,ColorBlue");
            // A condition of 1 fills every bar, R1 between the top two lines and R2 between the
            // bottom two.
            FormulaData R1 = FILLRGN(1, hh, hl); R1.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R2 = FILLRGN(1, lh, ll);  R2.SetAttrs("ExtendLR,Brush#2098FB98");

            SETTEXTVISIBLE(hh, false); SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false); SETTEXTVISIBLE(lh, false); SETTEXTVISIBLE(DCA2, false); 

            // Bar mean of open, high, low and close, e.g. 10, 14, 8 and 12 give 11.
            FormulaData Price = (O + H + L + C)/4.0; Price.Name = "Price";

            FormulaData MA1 = EMA(Price, 9); MA1.Name = "MA1"; MA1.SetAttrs("width2,ColorGreen");
            FormulaData MA2 = EMA(Price, 15); MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorRed");
            FormulaData MA3 = EMA(Price, 30); MA3.Name = "MA3"; MA3.SetAttrs("Width2,ColorBlue");
            FormulaData MA4 = EMA(Price, 65); MA4.Name = "MA4"; MA4.SetAttrs("Width2,ColorBlack");
            FormulaData MA5 = EMA(Price, 200); MA5.Name = "MA5"; MA5.SetAttrs("Width2,ColorGold");

            // The two opposite conditions choose one fill per bar; where MA1 equals MA2 neither is
            // drawn.
            FormulaData A2 = FILLRGN((MA1 > MA2), MA1, MA2); A2.SetAttrs("Brush#35008000");
            FormulaData A1 = FILLRGN((MA2 > MA1), MA2, MA1);  A1.SetAttrs("Brush#35FF0000");

            SETTEXTVISIBLE(MA1, false); SETTEXTVISIBLE(MA2, false); SETTEXTVISIBLE(MA3, false);
            SETTEXTVISIBLE(MA4, false); SETTEXTVISIBLE(MA5, false);

            // Height and Price are only intermediates; only the series listed here are returned.
            return new FormulaPackage(new FormulaData[] 
            {
                hh, hl, lh, ll, DCA2, R1, R2,
                MA1, MA2, MA3, MA4, MA5, A2, A1
            }, "");
        }

      public override string LongName
      {
          get { return "MAs"; }
      }

      public override string Description
      {
          get
          {
              return "";
          }
      }
    }
}
