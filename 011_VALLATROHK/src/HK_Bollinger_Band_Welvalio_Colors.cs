/*
 * Draws a price band of MID plus and minus P times STDP(CLOSE,N) and splits its height into three
 * shaded zones. Run derives HH and LL, takes Height as their difference, and places A7, A5 and A3
 * at 70, 50 and 30 percent of Height above LL. The three fills then cover HH to A7, A7 to A3 and
 * A3 to LL on every bar, because their condition is the constant 1.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Bollinger_Band_Welvalio_Colors: FormulaBase
    {
        public double N;
        public double P;

        public HK_Bollinger_Band_Welvalio_Colors()
        {
           base.AddParam("N", "20","5","200");
           base.AddParam("P", "2", "0.1", "3");
        }   

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData MID = MA(CLOSE,N);
            MID.Name = "MID";

            FormulaData HH = MID + P * STDP(CLOSE,N);
            HH.Name = "HH";
            HH.SetAttrs("width3,colorBlack");
            FormulaData LL = MID - P * STDP(CLOSE,N);
            LL.Name = "LL";
            LL.SetAttrs("width3,colorBlack");
            FormulaData Height = HH - LL;
            Height.Name = "Height";

            // With LL at 95 and HH at 105, Height is 10, so A7 is 102, A5 is 100 and A3 is 98. A5
            // always equals MID, since LL plus half of 2·P·STDP gives MID.
            FormulaData A7 = LL + Height * .7;
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorGreen");
            FormulaData A5 = LL + Height * .5;
            A5.Name = "A5";
            A5.SetAttrs("Width3,ColorBlack");
            FormulaData A3 = LL + Height * .3;
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorGreen");

            FormulaData FillMint = FILLRGN(1, HH, A7);
            FillMint.SetAttrs("ExtendLR,Brush#407FFF00");
            FormulaData FillChartreuse = FILLRGN(1, A3, A7);
            FillChartreuse.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData FillMaroon = FILLRGN(1, A3, LL);
            FillMaroon.SetAttrs("ExtendLR,Brush#30FF0000");

            this.SETTEXTVISIBLE(HH,false);
            this.SETTEXTVISIBLE(LL,false);
            this.SETTEXTVISIBLE(A3,false);
            this.SETTEXTVISIBLE(A5,false);
            this.SETTEXTVISIBLE(A7,false);

            return new FormulaPackage([HH,LL,A5,FillMint,FillChartreuse,FillMaroon], "");
        }

        public override string LongName
        {
            get
            {
                return "Plot on Price";
            }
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
