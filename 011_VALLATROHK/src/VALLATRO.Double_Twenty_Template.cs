/*
 * Uses the same four-signal layout as the 7-bar template, but breakouts are measured against the
 * prior 20 bars. The close versus its 200-bar simple average decides which pair of breakout flags
 * can fire: long flags when above, short flags when at or below. Entry and exit states are
 * opposite orderings of two BARSSINCE counts, and each event marks only the first bar of its
 * state.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Double_Twenty_Template : FormulaBase
    {
        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public Double_Twenty_Template()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = C > SMA(C, 200);
            A.Name = "A";

            // A new low here must undercut every low of the 20 preceding bars, so every 20-bar
            // breakout is also a 7-bar breakout, but not the reverse.
            FormulaData NL = A == 1 & L < REF(LLV(L, 20), 1);
            NL.Name = "NL";

            FormulaData NH = A == 1 & H > REF(HHV(H, 20), 1);
            NH.Name = "NH";

            FormulaData NLS = A == 0 & L < REF(LLV(L, 20), 1);
            NLS.Name = "NLS";

            FormulaData NHS = A == 0 & H > REF(HHV(H, 20), 1);
            NHS.Name = "NHS";

            FormulaData LE = BARSSINCE(NL) < BARSSINCE(NH);
            LE.Name = "LE";
            FormulaData LEEvent = LE == 1 & REF(LE, 1) == 0;
            LEEvent.Name = "LEEvent";
            LEEvent.SetAttrs("ColorGreen");

            // LX and LE cannot both be 1, but both are 0 when the two counts are equal, for
            // example on a bar that is both a new high and a new low.
            FormulaData LX = BARSSINCE(NH) < BARSSINCE(NL);
            LX.Name = "LX";
            FormulaData LXEvent = LX == 1 & REF(LX, 1) == 0;
            LXEvent.Name = "LXEvent";
            LXEvent.SetAttrs("ColorRed");

            FormulaData SE = BARSSINCE(NHS) < BARSSINCE(NLS);
            SE.Name = "SE";
            FormulaData SEEvent = SE == 1 & REF(SE, 1) == 0;
            SEEvent.Name = "SEEvent";
            SEEvent.SetAttrs("ColorBrown");

            FormulaData SX = BARSSINCE(NLS) < BARSSINCE(NHS);
            SX.Name = "SX";
            FormulaData SXEvent = SX == 1 & REF(SX, 1) == 0;
            SXEvent.Name = "SXEvent";
            SXEvent.SetAttrs("ColorOrange");

            return new FormulaPackage(new[] 
				{
                    LEEvent,
                    LXEvent,
                    SEEvent,
                    SXEvent,
                },
                "");
        }
    }
}
