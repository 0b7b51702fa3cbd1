/*
 * Builds a moving-average midline of the close over N bars and two pairs of bands around it,
 * offset by P1 and P2 times the STDP of the close over the same N bars. All five lines are drawn
 * alike, have their value text hidden, and are returned together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bollinger_Bands_w_Inner_Bands_Plain : FormulaBase
    {
        public double N;
        public double P1;
        public double P2;
        public HK_Bollinger_Bands_w_Inner_Bands_Plain()
        {
            // Defaults are N 60, P1 1 and P2 2, so the inner bands start one STDP from the midline
            // and the outer bands two.
            this.AddParam("N", "60", "0", "100", "", FormulaParamType.ENUM);
            this.AddParam("P1", "1", "0", "3", "", FormulaParamType.ENUM);
            this.AddParam("P2", "2", "0", "3", "", FormulaParamType.ENUM);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MID = MA(CLOSE, N);
            MID.Name = "MID";
            MID.SetAttrs("Width2,ColorBlack");

            // With MID at 100 and STDP at 2.5, HL is 102.5 and LL 97.5, while HL2 and LL2 land at
            // 105 and 95.
            FormulaData HL = MID + P1 * STDP(CLOSE, N);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - P1 * STDP(CLOSE, N);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + P2 * STDP(CLOSE, N);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            
            FormulaData LL2 = MID - P2 * STDP(CLOSE, N);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

           
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2 }, "");
        }


		public override string LongName
		{
			get
			{
				return "";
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
