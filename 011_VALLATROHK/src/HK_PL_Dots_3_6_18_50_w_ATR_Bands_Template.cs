/*
 * Builds an ATR band template around a 50-bar average of the typical price, plus per-bar features
 * for the 3, 6, 18 and 50 bar averages. Each average is shifted back one bar, and bands are placed
 * at fixed multiples of a smoothed ATR on both sides of the 50-bar line. The output mixes plot
 * lines with numeric series: which band the bar crossed, close-to-average ratios, those ratios one
 * to four bars back, and close crossings of each average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dots_3_6_18_50_w_ATR_Bands_Template : FormulaBase
    {        
        public HK_PL_Dots_3_6_18_50_w_ATR_Bands_Template() 
	{
		
	}
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
          this.DataProvider = DP;

	      // The typical price (H+L+C)/3 is averaged and then shifted by REF 1, so each line's
	      // value on a bar is built only from earlier bars.
	      FormulaData D50=REF(MA((H+L+C)/3,50),1);D50.Name="D50";D50.SetAttrs("width2,ColorBlue");
	      FormulaData D18=REF(MA((H+L+C)/3,18),1);D18.Name="D18";D18.SetAttrs("Width2,ColorBlue");
	      FormulaData D6=REF(MA((H+L+C)/3,6),1);D6.Name="D6";D6.SetAttrs("Width2,ColorBlue");
	      FormulaData D3=REF(MA((H+L+C)/3,3),1);D3.Name="D3";D3.SetAttrs("Width2,ColorBlue");
	      FormulaData Mx3=MAX(D3,D6);Mx3.Name="Mx3";
	      FormulaData Mn3=MIN(D3,D6);Mn3.Name="Mn3";
	      FormulaData Mx6=MAX(D6,D18);Mx6.Name="Mx6";
	      FormulaData Mn6=MIN(D6,D18);Mn6.Name="Mn6";
	      FormulaData Mx18=MAX(D18,D50);Mx18.Name="Mx18";
	      FormulaData Mn18=MIN(D18,D50);Mn18.Name="Mn18";
	      // TR is the 50-bar mean of the 10-bar ATR, so the band width changes slowly.
	      FormulaData A=1*ATR(10);A.Name="A";
	      FormulaData TR=MA(A,50);TR.Name="TR";
	      // The bands sit at D50 plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With D50 at
	      // 100 and TR at 2, UB1 is 103.236 and LB1 is 96.764.
	      FormulaData UB4=(D50+6.85*TR);
	      UB4.Name="UB4";
	      UB4.SetAttrs("colorViolet");
	      FormulaData UB3=(D50+4.25*TR);
	      UB3.Name="UB3";
	      UB3.SetAttrs("ColorOrange");
	      FormulaData UB2=(D50+2.618*TR);
	      UB2.Name="UB2";
	      UB2.SetAttrs("ColorViolet");
	      FormulaData UB1=(D50+1.618*TR);
	      UB1.Name="UB1";
	      UB1.SetAttrs("ColorOrange");
	      // Cen repeats D50 as its own separately named and styled plot line.
	      FormulaData Cen=D50.Clone();
	      Cen.Name="Cen";
	      Cen.SetAttrs("Width2,ColorBlue");
	      FormulaData LB1=(D50-1.618*TR);
	      LB1.Name="LB1";
	      LB1.SetAttrs("ColorOrange");
	      FormulaData LB2=(D50-2.618*TR);
	      LB2.Name="LB2";
	      LB2.SetAttrs("ColorViolet");
	      FormulaData LB3=(D50-4.25*TR);
	      LB3.Name="LB3";
	      LB3.SetAttrs("ColorOrange");
	      FormulaData LB4=(D50-6.85*TR);
	      LB4.Name="LB4";
	      LB4.SetAttrs("ColorViolet");
	      // The tests run in order and the first hit wins, so a bar whose high crosses both UB1
	      // and UB2 reports 1, not 2. Upper crossings test HIGH and lower ones test LOW, and 0
	      // means no band was crossed.
	      FormulaData SigUBLB=IF(CROSSABOVE(HIGH,UB1),1,IF(CROSSBELOW(LOW,LB1),-1,IF(CROSSABOVE(HIGH,UB2),2,IF(CROSSBELOW(LOW,LB2),-2,IF(CROSSABOVE(HIGH,UB3),3,IF(CROSSBELOW(LOW,LB3),-3,IF(CROSSABOVE(HIGH,UB4),4,IF(CROSSBELOW(LOW,LB4),-4,0))))))));
                  SigUBLB.Name="SigUBLB";
	      // A ratio above 1 means the close is above that average, e.g. 1.02 is 2% above it.
	      FormulaData PctD3=CLOSE/D3;
	      PctD3.Name="PctD3";
	      FormulaData PctD6=CLOSE/D6;
	      PctD6.Name="PctD6";
	      FormulaData PctD18=CLOSE/D18;
	      PctD18.Name="PctD18";
	      FormulaData PctD50=CLOSE/D50;
	      PctD50.Name="PctD50";
	      // R1 to R4 hold each ratio as it was one to four bars earlier, so a single bar carries
	      // its recent history.
	      FormulaData R1PD3=REF(PctD3,1);
	      R1PD3.Name="R1PD3";
	      FormulaData R1PD6=REF(PctD6,1);
	      R1PD6.Name="R1PD6";
	      FormulaData R1PD18=REF(PctD18,1);
	      R1PD18.Name="R1PD18";
	      FormulaData R1PD50=REF(PctD50,1);
	      R1PD50.Name="R1PD50";
	      FormulaData R2PD3=REF(PctD3,2);
	      R2PD3.Name="R2PD3";
	      FormulaData R2PD6=REF(PctD6,2);
	      R2PD6.Name="R2PD6";
	      FormulaData R2PD18=REF(PctD18,2);
	      R2PD18.Name="R2PD18";
	      FormulaData R2PD50=REF(PctD50,2);
	      R2PD50.Name="R2PD50";
	      FormulaData R3PD3=REF(PctD3,3);
	      R3PD3.Name="R3PD3";
	      FormulaData R3PD6=REF(PctD6,3);
	      R3PD6.Name="R3PD6";
	      FormulaData R3PD18=REF(PctD18,3);
	      R3PD18.Name="R3PD18";
	      FormulaData R3PD50=REF(PctD50,3);
	      R3PD50.Name="R3PD50";
	      FormulaData R4PD3=REF(PctD3,4);
	      R4PD3.Name="R4PD3";
	      FormulaData R4PD6=REF(PctD6,4);
	      R4PD6.Name="R4PD6";
	      FormulaData R4PD18=REF(PctD18,4);
	      R4PD18.Name="R4PD18";
	      FormulaData R4PD50=REF(PctD50,4);
	      R4PD50.Name="R4PD50";
	      // Each Sig series is 1 on a bar where the close crosses above its average, -1 where it
	      // crosses below, and 0 otherwise.
	      FormulaData Sig3=IF(CROSSABOVE(CLOSE,D3),1,IF(CROSSBELOW(CLOSE,D3),-1,0));Sig3.Name="Sig3";
	      FormulaData Sig6=IF(CROSSABOVE(CLOSE,D6),1,IF(CROSSBELOW(CLOSE,D6),-1,0));Sig6.Name="Sig6";
	      FormulaData Sig18=IF(CROSSABOVE(CLOSE,D18),1,IF(CROSSBELOW(CLOSE,D18),-1,0));Sig18.Name="Sig18";
	      FormulaData Sig50=IF(CROSSABOVE(CLOSE,D50),1,IF(CROSSBELOW(CLOSE,D50),-1,0));Sig50.Name="Sig50";
	

            // The nine band and center lines come first, followed by the band signal, the ratios,
            // their lagged copies and the crossing signals.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, SigUBLB, PctD3, PctD6, PctD18, PctD50, R1PD3, R1PD6, R1PD18, R1PD50, R2PD3, R2PD6, R2PD18, R2PD50, R3PD3, R3PD6, R3PD18, R3PD50, R4PD3, R4PD6, R4PD18, R4PD50, Sig3, Sig6, Sig18, Sig50 }, "");
        }

        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
