/*
 * Marks long and short stretches by pairing a 65-bar close trend filter with the latest Aroon
 * extreme, and returns the raw Long and Short series together with their shaded fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_65CC : FormulaBase
    {	
		public double N;

        public HK_PS_Aroon_Reversal_w_65CC()
        {
			AddParam("N", "14", "3", "100");
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			// TD is -1 when all of the last five closes sit below their 65-bar average, 1 when all
			// five sit above it, and 0 on any mixed run.
			FormulaData TD = IF(SUM((C < MA(C, 65)), 5) > 4, -1, IF(SUM((C > MA(C, 65)), 5) > 4, 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			FormulaData A1 = FML(DP, "Aroon(N)[Up]");
			A1.Name = "A1";
			FormulaData A2 = FML(DP, "Aroon(N)[Down]");
			A2.Name = "A2";
			FormulaData a = A1 == 100 & A2 == 0;
			a.Name = "a";
			FormulaData b = A1 == 0 & A2 == 100;
			b.Name = "b";
			// Long needs the last up extreme to be more recent than the last down extreme and TD
			// at 1.
			FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData l = FILLRGN((Long > 0), 0, Long);
			l.SetAttrs("Brush#50008000");
			FormulaData s = FILLRGN((Short > 0), 0, Short);
			s.SetAttrs("Brush#50800000");
			return new FormulaPackage(new FormulaData[] { Long, Short, l, s });
        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
