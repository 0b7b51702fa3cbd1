/*
 * Scores trend agreement across ten weighted moving averages of the close (periods 4, 8, 12, up to
 * 40) and flags the bar where that score falls through 50. For each period, the rising and falling
 * bars of the WMA give a Long state that stays on until the average turns down. The ten Long
 * states are summed and scaled into Total, from 0 to 100 in steps of 10. Event crosses Total
 * against the fixed level 50 and is the only series handed back.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_WMA_4_Thru_40_XB50()
        {
        }

    /// <summary>
    /// Builds every series in one pass on the provider's bars and returns a package holding only
    /// the Event series, with an empty second argument.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
            // The provider is assigned before any expression below is built, so the price series C
            // and every indicator read the bars of this call.
            this.DataProvider = DP;

// True on bars where the 4-period WMA is strictly above its value one bar earlier; B5 is the
// strict opposite, so a flat bar sets neither.
FormulaData A5 = (WMA(C, 4)>REF(WMA(C, 4), 1));
      A5.Name = "A5";
FormulaData B5 = (WMA(C, 4)<REF(WMA(C, 4), 1));
      B5.Name = "B5";
// Compares how long ago each turn happened, so the state persists through flat bars: if the WMA
// last rose 2 bars ago and last fell 7 bars ago, 2 < 7 makes Long5 true until a new fall occurs.
FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
      Long5.Name = "Long5";
      Long5.SetAttrs("ColorGreen");
// Mirror of Long5; on any bar where both counts are defined, at most one of Long5 and Short5 is
// true because A5 and B5 can never both be true on the same bar.
FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
      Short5.Name = "Short5";
      Short5.SetAttrs("ColorRed");

// Same four-step pattern as the block above, repeated with periods 8 through 40 in steps of 4; the
// number suffixes are labels and differ from the periods used.
FormulaData A10 = (WMA(C, 8)>REF(WMA(C, 8), 1));
      A10.Name = "A10";
FormulaData B10 = (WMA(C, 8)<REF(WMA(C, 8), 1));
      B10.Name = "B10";
FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
      Long10.Name = "Long10";
      Long10.SetAttrs("ColorGreen");
FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
      Short10.Name = "Short10";
      Short10.SetAttrs("ColorRed");

FormulaData A15 = (WMA(C, 12)>REF(WMA(C, 12), 1));
      A15.Name = "A15";
FormulaData B15 = (WMA(C, 12)<REF(WMA(C, 12), 1));
      B15.Name = "B15";
FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
      Long15.Name = "Long15";
      Long15.SetAttrs("ColorGreen");
FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
      Short15.Name = "Short15";
      Short15.SetAttrs("ColorRed");

FormulaData A20 = (WMA(C, 16)>REF(WMA(C, 16), 1));
      A20.Name = "A20";
FormulaData B20 = (WMA(C, 16)<REF(WMA(C, 16), 1));
      B20.Name = "B20";
FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
      Long20.Name = "Long20";
      Long20.SetAttrs("ColorGreen");
FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
      Short20.Name = "Short20";
      Short20.SetAttrs("ColorRed");

FormulaData A25 = (WMA(C, 20)>REF(WMA(C, 20), 1));
      A25.Name = "A25";
FormulaData B25 = (WMA(C, 20)<REF(WMA(C, 20), 1));
      B25.Name = "B25";
FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
      Long25.Name = "Long25";
      Long25.SetAttrs("ColorGreen");
FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
      Short25.Name = "Short25";
      Short25.SetAttrs("ColorRed");

FormulaData A30 = (WMA(C, 24)>REF(WMA(C, 24), 1));
      A30.Name = "A30";
FormulaData B30 = (WMA(C, 24)<REF(WMA(C, 24), 1));
      B30.Name = "B30";
FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
      Long30.Name = "Long30";
      Long30.SetAttrs("ColorGreen");
FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
      Short30.Name = "Short30";
      Short30.SetAttrs("ColorRed");

FormulaData A35 = (WMA(C, 28)>REF(WMA(C, 28), 1));
      A35.Name = "A35";
FormulaData B35 = (WMA(C, 28)<REF(WMA(C, 28), 1));
      B35.Name = "B35";
FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
      Long35.Name = "Long35";
      Long35.SetAttrs("ColorGreen");
FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
      Short35.Name = "Short35";
      Short35.SetAttrs("ColorRed");

FormulaData A40 = (WMA(C, 32)>REF(WMA(C, 32), 1));
      A40.Name = "A40";
FormulaData B40 = (WMA(C, 32)<REF(WMA(C, 32), 1));
      B40.Name = "B40";
FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
      Long40.Name = "Long40";
      Long40.SetAttrs("ColorGreen");
FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
      Short40.Name = "Short40";
      Short40.SetAttrs("ColorRed");

FormulaData A45 = (WMA(C, 36)>REF(WMA(C, 36), 1));
      A45.Name = "A45";
FormulaData B45 = (WMA(C, 36)<REF(WMA(C, 36), 1));
      B45.Name = "B45";
FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
      Long45.Name = "Long45";
      Long45.SetAttrs("ColorGreen");
FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
      Short45.Name = "Short45";
      Short45.SetAttrs("ColorRed");

FormulaData A50 = (WMA(C, 40)>REF(WMA(C, 40), 1));
      A50.Name = "A50";
FormulaData B50 = (WMA(C, 40)<REF(WMA(C, 40), 1));
      B50.Name = "B50";
FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
      Long50.Name = "Long50";
      Long50.SetAttrs("ColorGreen");
FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
      Short50.Name = "Short50";
      Short50.SetAttrs("ColorRed");

// Each Long term counts 1 when true, so ten terms times 10 gives 0 to 100: seven rising averages
// give 70.
FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
// Three-bar simple average of Total, named and styled for display; bars 70, 60, 50 give 60.
FormulaData TotalA = MA(Total,3);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");

// Fires on the bar Total moves from above 50 to below it, for example 60 then 40; since Total only
// takes multiples of 10, a cross jumps from 60 or higher down to 40 or lower, or passes through
// exactly 50.
FormulaData Event = CROSSBELOW(Total,50);
      Event.Name = "Event";
      Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
    }

        /// <summary>
        /// Display name of the indicator; it matches the returned series name.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return "";}
        }
    }
    
}
