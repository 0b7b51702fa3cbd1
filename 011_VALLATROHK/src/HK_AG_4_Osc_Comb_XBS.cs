/*
 * Computes the weighted four-spread oscillator B from a chosen price, smooths it, and compares it
 * with Signal, a five-bar average of B. Run evaluates one chain of series expressions from the
 * parameter fields declared alongside the constructor and returns a single Event series marking
 * the bars where B crosses down through Signal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Flags the bar where B falls through its five-bar signal line.
    /// </summary>
    [UserCategory("HK")]
    public class HK_AG_4_Osc_Comb_XBS : FormulaBase
    {
    /// <summary>
    /// TYPE1 selects the price source; each Xn and Yn pair gives the fast and slow EMA lengths of
    /// spread An.
    /// </summary>
    public double TYPE1; public double X1; public double X2; public double X3; public double X4; public double Y1; public double Y2; public double Y3; public double Y4; public HK_AG_4_Osc_Comb_XBS()
        {
            // Run treats TYPE1 1 to 7 as OPEN, HIGH, LOW, CLOSE, (O+C)/2, (H+L)/2 and (H+L+C)/3,
            // and anything else as the four-price average; the default 5 with OPEN 10 and CLOSE 12
            // gives 11.
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Period);
            AddParam("X1", "5", "2", "200", "", FormulaParamType.Period);
            AddParam("X2", "5", "2", "200", "", FormulaParamType.Period);
            AddParam("X3", "10", "2", "400", "", FormulaParamType.Period);
            AddParam("X4", "25", "2", "300", "", FormulaParamType.Period);
             // The Y lengths default longer than the matching X lengths, so each spread An is a
             // fast EMA minus a slow EMA.
             AddParam("Y1", "17", "3", "300", "", FormulaParamType.Period);
             AddParam("Y2", "35", "3", "300", "", FormulaParamType.Period);
             AddParam("Y3", "70", "3", "500", "", FormulaParamType.Period);
             AddParam("Y4", "85", "3", "600", "", FormulaParamType.Period);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Multiplying A1..A4 by 1..4 and dividing by 10, the sum of those weights, gives a
            // weighted average; four spreads of 0.5 give 0.5. Three 2-bar MAs then smooth it into
            // B, and Signal smooths B again over five bars.
            this.DataProvider = DP;
// CROSS(Signal,B) fires when B goes from above Signal to below it. Signal is a five-bar MA of the
// already smoothed B, so it trails B and the cross marks a turn downward. The bands and colour
// series are computed but not returned.
FormulaData Price = IF((TYPE1 == 1), OPEN,IF((TYPE1 == 2), HIGH,IF((TYPE1==3), LOW, IF((TYPE1==4), CLOSE, IF((TYPE1==5), (OPEN + CLOSE) / 2 , IF((TYPE1==6), (HIGH + LOW)/ 2, IF((TYPE1==7), (HIGH + LOW + CLOSE)/ 3,(OPEN+HIGH+LOW+CLOSE) /4))))))); Price.Name="Price"; FormulaData A1 = (EMA(Price,X1)-EMA(Price,Y1))* 1; A1.Name="A1"; FormulaData A2 = (EMA(Price,X2)-EMA(Price,Y2))* 2; A2.Name="A2"; FormulaData A3 = (EMA(Price,X3)-EMA(Price,Y3))* 3; A3.Name="A3"; FormulaData A4 = (EMA(Price,X4)-EMA(Price,Y4))* 4; A4.Name="A4"; FormulaData B = MA(MA(MA((A1 + A2 + A3+ A4)/ 10,2),2),2); B.Name="B"; FormulaData Signal = MA(B,5); Signal.Name="Signal"; Signal.SetAttrs("ColorBlue");  FormulaData Con1= B >= 0; Con1.Name="Con1"; FormulaData Con2 = B < 0; Con2.Name="Con2"; FormulaData Con3 = B > REF(B,1); Con3.Name="Con3"; FormulaData Con4 = B < REF(B,1); Con4.Name="Con4"; FormulaData BullRise = IF(Con1 & Con3,1,0); BullRise.Name="BullRise"; BullRise.SetAttrs("ColorLime"); FormulaData BullFall = IF(Con1 & Con4,1,0); BullFall.Name="BullFall"; BullFall.SetAttrs("ColorGreen"); FormulaData BearFall = IF(Con2 & Con4,1,0); BearFall.Name="BearFall"; BearFall.SetAttrs("ColorRed"); FormulaData BearRise = IF(Con2 & Con3,1,0); BearRise.Name="BearRise"; BearRise.SetAttrs("ColorDarkRed"); FormulaData UZ = MA(B,34) + 1.3185 *STD(B,34); UZ.Name="UZ"; UZ.SetAttrs("Width2,ColorViolet"); FormulaData LZ = MA(B,34) - 1.3185 *STD(B,34); LZ.Name="LZ"; LZ.SetAttrs("Width2,ColorViolet"); FormulaData Event = CROSS(Signal,B); Event.Name="Event";
            // The returned package holds Event alone, so only the B-below-Signal crossings reach
            // the caller.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName reports "Event", the name of the one returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
