/*
 * Builds the RSI-stochastic Long and Short states, filtered by the 105-bar trend flag, and reduces
 * Short to a one-bar event. D feeds both crossing series, and the crossings plus TD feed Long and
 * Short. The fills shade both states, and ETrailingEX marks the bar where a Short stretch begins.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Stoch_RSI_2_w_105CC_Short : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Stoch_RSI_2_w_105CC_Short()
        {
            AddParam("N", "10", "2", "100");
            AddParam("N2", "10", "2", "100");
        }
        
       

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            FormulaData TD;
			TD=IF(SUM(C<MA(C,105),5)>4,-1,IF(SUM(C>MA(C,105),5)>4,1,0
				)); TD.Name="TD"; TD.SetAttrs("colorstick");
			FormulaData D;
			D=FML(DP, "RSI(N)[RSI]"
				); D.Name="D";
			FormulaData a;
			// The stochastic divides three-bar sums of D minus its N2-bar low by three-bar sums of
			// the N2-bar range, then scales by 100. If D sits at its low on all three bars the
			// value is 0. a is set on the bar the value drops below 20.
			a=(CROSS(20,(SUM((D-LLV(D,N2)),3)/SUM((HHV(D,N2)-LLV(D,N2)),3))*100));
			 a.Name="a";
			FormulaData b;
			b=CROSS((SUM((D-LLV(D,N2)),3)/SUM((HHV(D,N2)-LLV(D,N2)),3))*100,80);
			 b.Name="b";
			FormulaData Long;
			Long=(BARSSINCE(a)>BARSSINCE(b) &
				 (TD>0)); Long.Name="Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short;
			Short=(BARSSINCE(a)<BARSSINCE(b) &
				 (TD<0)); Short.Name="Short"; Short.SetAttrs("ColorRed");
			FormulaData tes1;
			tes1=FILLRGN((Long>0),0,Long);
				 tes1.SetAttrs("Brush#50008000");
			FormulaData tes2;
			tes2=FILLRGN((Short>0),0,Short);
				 tes2.SetAttrs("Brush#50800000");
			FormulaData ETrailingEX;
			// Short is a 0/1 flag, so crossing 0.5 marks only the bar where it turns from 0 to 1.
			ETrailingEX=CROSS(Short,0.5
				); ETrailingEX.Name="Event";
				
			return new FormulaPackage(new FormulaData[] { tes1, tes2, ETrailingEX}, "");
		}


        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    
}
