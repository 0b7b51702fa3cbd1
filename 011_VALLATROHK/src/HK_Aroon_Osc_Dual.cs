/*
 * Plots two Aroon-style oscillators, one over lookback N and one over N2, and shades how they
 * relate to each other and to zero. For each lookback, Run finds how many bars back the highest
 * high and the lowest low lie. It turns each count into an up score and a down score and subtracts
 * them. The two differences are then filled against each other and against the zero line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Aroon_Osc_Dual : FormulaBase
    {
        public double N;
        public double N2;
        public HK_Aroon_Osc_Dual() 
	{
		AddParam("N", "20","2","1000");
		AddParam("N2","50","4","1500");
	}
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
          this.DataProvider = DP;
	      // Bars without a close yield NaN, so the plotted lines break there instead of carrying a
	      // value.
	      FormulaData BSHH=IF(ISNAN(C),double.NaN,HHVBARS(H,N+1));
	      BSHH.Name="BSHH";
	      FormulaData BSLL=IF(ISNAN(C),double.NaN,LLVBARS(L,N+1));
	      BSLL.Name="BSLL";
	      // A count of 1 scores 100, and each further bar lowers the score by 100/N, e.g. 5 per
	      // bar when N is 20.
	      FormulaData Up=((N-(BSHH-1))/N*100);
	      Up.Name="Up";Up.SetAttrs("colorgreen,width2");
	      FormulaData Down=((N-(BSLL-1))/N*100);
	      Down.Name="Down";Down.SetAttrs("colorred,width2");
	      FormulaData  Aosc=Up-Down;
                  Aosc.Name="Aosc";
  	      Aosc.SetAttrs("ColorCyan,Width2");

	      FormulaData BSHHb=IF(ISNAN(C),double.NaN,HHVBARS(H,N2+1));
	      BSHHb.Name="BSHHb";
	      FormulaData BSLLb=IF(ISNAN(C),double.NaN,LLVBARS(L,N2+1));
	      BSLLb.Name="BSLLb";
	      FormulaData Upb=((N2-(BSHHb-1))/N2*100);Upb.Name="Upb";Upb.SetAttrs("colorgreen,width2");
	      FormulaData Downb=((N2-(BSLLb-1))/N2*100);Downb.Name="Downb";
	      Downb.SetAttrs("colorred,width2");
	      FormulaData Bosc=Upb-Downb;Bosc.Name="Bosc";Bosc.SetAttrs("ColorMagenta,Width2");
	      // Shades the gap between the two oscillators, with one brush where the short one is
	      // above and another where it is below.
	      FormulaData 双=FILLRGN(Aosc>Bosc,Aosc,Bosc);
	      双.SetAttrs("Brush#2000FFFF");
	      FormulaData 空=FILLRGN(Aosc<Bosc,Aosc,Bosc);
	      空.SetAttrs("Brush#20FF00FF");
	      FormulaData Mx=MAX(Aosc,Bosc);
	      Mx.Name="Mx";
	      FormulaData Mn=MIN(Aosc,Bosc);
	      Mn.Name="Mn";
	      // Mn above zero means both oscillators are positive, and Mx below zero means both are
	      // negative; those stretches get a stronger shade between the line and zero.
	      FormulaData 蓝双=FILLRGN(Mn>0,Mn,0);
	      蓝双.SetAttrs("Brush#500000FF");
	      FormulaData 红双=FILLRGN(Mx<0,Mx,0);
	      红双.SetAttrs("Brush#50FF0000");
          	SETHLINE(0);
            // Only the two oscillators and the four fills are returned; Up, Down and the bar
            // counts serve only as steps toward them.
            return new FormulaPackage(new FormulaData[] { Aosc, Bosc, 双, 空, 蓝双, 红双 }, ""); 
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
