/*
 * Emits a one-bar long-entry flag from the price bars supplied by the data provider. While the
 * close is above its 200-bar simple average, it tracks the latest new 7-bar low and the latest new
 * 7-bar high. It fires when the low becomes the more recent of the two.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Double_Sevens_Long_Entry : FormulaBase
    {
        public override string LongName
        {
            get { return "Binary System"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public Double_Sevens_Long_Entry()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = C > SMA(C, 200);

            A.Name = "A";

            FormulaData NL = A == 1 & L < REF(LLV(L, 7), 1);

            NL.Name = "NL";

            FormulaData NH = A == 1 & H > REF(HHV(H, 7), 1);

            NH.Name = "NH";

            // If one bar makes both a new low and a new high, both counts are 0 and LE is 0.
            FormulaData LE = BARSSINCE(NL) < BARSSINCE(NH);

            LE.Name = "LE";

            FormulaData Event = LE == 1 & REF(LE, 1) == 0;

            Event.Name = "Event";

            Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new[] 
				{
                    Event,
                },
                "");
        }
    }
}
