/*
 * Builds the same prior-bar price channel as the 20/80 variant, but places its outer levels at 30%
 * and 70% of the range. The zones between those levels are therefore narrower around the midline.
 * DataProvider is set first so the HIGH and LOW reads resolve against the supplied bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Donchain_Channel_30_70 : FormulaBase
    {
        /// <summary>
        /// Window length in bars for the HHV/LLV calls, applied after REF drops the current bar.
        /// </summary>
        public double PER;

        public HK_Donchain_Channel_30_70()
        {
            AddParam("Per", "60", "10", "100");
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // hl and lh cross the extremes: the highest of the lows and the lowest of the highs
            // over the same window.
            FormulaData aa1 = HHV(REF(HIGH,1), PER); aa1.Name = "hh"; aa1.SetAttrs("Width2,ColorBlack");
            FormulaData hl = HHV(REF(LOW,1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");
            FormulaData lh = LLV(REF(HIGH,1), PER); lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");
            FormulaData ll = LLV(REF(LOW,1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack"); 

            FormulaData Height = aa1-ll; Height.Name = "Height";
            // Example: hh 110 and ll 90 give Height 20, so DCA1 is 96, DCA2 is 100 and DCA3 is
            // 104.
            FormulaData DCA1 = ll+Height*0.3; DCA1.Name = "DCA1"; DCA1.SetAttrs("Width2,ColorRed");
            FormulaData DCA2 = ll+Height*0.5; DCA2.Name = "DCA2"; DCA2.SetAttrs("Width2,ColorBlue");
            FormulaData DCA3 = ll+Height*0.7; DCA3.Name = "DCA3"; DCA3.SetAttrs("Width2,ColorGreen");
            // The fills run on every bar because the condition is 1. They shade hh–hl, hl–DCA3,
            // DCA3–DCA1, DCA1–lh and lh–ll.
            FormulaData aa7 = FILLRGN(1,hl,DCA3); aa7.SetAttrs("ExtendLR,Brush#20008000");
            FormulaData aa8 = FILLRGN(1,DCA3,DCA1); aa8.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData aa9 = FILLRGN(1,DCA1,lh); aa9.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData aa10 = FILLRGN(1,aa1,hl); aa10.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData aa11 = FILLRGN(1,lh,ll); aa11.SetAttrs("ExtendLR,Brush#4098FB98");


            SETTEXTVISIBLE(aa1,false);
            SETTEXTVISIBLE(ll,false);
            SETTEXTVISIBLE(hl,false);
            SETTEXTVISIBLE(lh,false);
            SETTEXTVISIBLE(DCA1,false);
            SETTEXTVISIBLE(DCA2,false);
            SETTEXTVISIBLE(DCA3,false);

            // Only DCA2 of the three levels is returned as a line; DCA1 and DCA3 appear solely as
            // fill boundaries.
            return new FormulaPackage(new FormulaData[] { aa1,hl,lh,ll,DCA2,aa7,aa8,aa9,aa10,aa11});
        }

        public override string LongName { get { return "Channel"; } }
        public override string Description { get { return ""; } }
    }
}
