/*
 * Combines four breakout signals in one package, split by whether the close is above its 200-bar
 * simple average. Above it, new 7-bar lows and highs drive long entry and exit; at or below it,
 * the same breakouts drive the short pair. Each state series compares two BARSSINCE counts, and
 * each event fires only on the bar its state turns on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Double_Sevens_Template : FormulaBase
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

        public Double_Sevens_Template()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = C > SMA(C, 200);
            A.Name = "A";

            // REF(...,1) compares against the extreme of the 7 bars before this one, so the bar
            // cannot match itself: lows 10,9,11,12,10,11,10 followed by 8 give a prior minimum of
            // 9, so NL is 1.
            FormulaData NL = A == 1 & L < REF(LLV(L, 7), 1);
            NL.Name = "NL";

            FormulaData NH = A == 1 & H > REF(HHV(H, 7), 1);
            NH.Name = "NH";

            FormulaData NLS = A == 0 & L < REF(LLV(L, 7), 1);
            NLS.Name = "NLS";

            FormulaData NHS = A == 0 & H > REF(HHV(H, 7), 1);
            NHS.Name = "NHS";

            FormulaData LE = BARSSINCE(NL) < BARSSINCE(NH);
            LE.Name = "LE";
            FormulaData LEEvent = LE == 1 & REF(LE, 1) == 0;
            LEEvent.Name = "LEEvent";
            LEEvent.SetAttrs("ColorGreen");

            FormulaData LX = BARSSINCE(NH) < BARSSINCE(NL);
            LX.Name = "LX";
            FormulaData LXEvent = LX == 1 & REF(LX, 1) == 0;
            LXEvent.Name = "LXEvent";
            LXEvent.SetAttrs("ColorRed");

            // The short pair reverses the long ordering: SE turns on when the last below-average
            // new high is more recent than the last below-average new low.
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
