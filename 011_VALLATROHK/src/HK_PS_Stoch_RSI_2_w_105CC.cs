/*
 * Flags bars as Long or Short. It pairs a trend flag, based on the close against its 105-bar
 * moving average, with a stochastic reading of an RSI line. Run builds the series in dependency
 * order: TD, then D, the crossings a and b, and finally Long and Short, which also drive the two
 * shaded fills returned with them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Stoch_RSI_2_w_105CC : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Stoch_RSI_2_w_105CC()
        {
            AddParam("N", "10", "2", "100");
            AddParam("N2", "10", "2", "100");
        }
        
       

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            FormulaData TD;
			// SUM counts how many of the last five bars meet the test, so >4 needs all five. Five
			// closes below gives -1 and five above gives 1. Four of five above sums to 4, which is
			// not above 4, so TD is 0.
			TD=IF(SUM(C<MA(C,105),5)>4,-1,IF(SUM(C>MA(C,105),5)>4,1,0
				)); TD.Name="TD"; TD.SetAttrs("colorstick");
			FormulaData D;
			D=FML(DP, "RSI(N)[RSI]"
				); D.Name="D";
			FormulaData a;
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
				
			return new FormulaPackage(new FormulaData[] {  Long, Short, tes1, tes2}, "");
		}


        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
    
}
