/*
 * Mirrors the entry formula. While the close is above its 200-bar simple average, it compares how
 * long ago the last new 7-bar high and the last new 7-bar low occurred. It fires a red-marked flag
 * on the bar where the high becomes the more recent one.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Double_Sevens_Long_Exit : FormulaBase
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

        public Double_Sevens_Long_Exit()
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

            FormulaData LX = BARSSINCE(NH) < BARSSINCE(NL);

            LX.Name = "LX";

            // Event is 1 only on the bar where LX switches on: if LX reads 0,0,1,1 over four bars,
            // Event reads 0,0,1,0.
            FormulaData Event = LX == 1 & REF(LX ,1) == 0;

            Event.Name = "Event";

            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new[] 
				{
                    Event,
                },
                "");
        }
    }
}
