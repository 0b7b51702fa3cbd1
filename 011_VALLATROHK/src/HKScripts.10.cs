/*
 * Three chart formulas reduce price bars to one 0/1 event series, all from the same multi-cycle
 * oscillator. Each Run builds a stochastic of the close over 13, 21, 34, 55 and 89 bars and
 * rescales each one against its own range. It then blends them, with heavier weights on the longer
 * cycles, into OST on a 0 to 100 scale, and marks each bar with at most one of four
 * zone-and-direction states. The classes differ only in which state change they report: entering
 * rising-above-50, entering falling-above-50, or entering rising-above-50 straight from a below-50
 * state.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    /// <summary>
    /// 抄底逃顶（F）-13,21,34,55,89-牛市回落
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_13_21_34_55_89_BullFall : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Cycles_13_21_34_55_89_BullFall(){}
    
            
        /// <summary>
        /// Builds every series in dependency order, with each line using only series defined above
        /// it, then returns a package holding just the Event series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, and it is set again on each call,
            // so one instance can be run against different data.
            this.DataProvider = DP;

            // Stochastic position of the close inside the 13-bar high/low range, smoothed by a
            // 3-bar EMA. For example, low 10, high 20 and close 15 give 0.5 before smoothing. When
            // high equals low over the window, the divisor is zero, so 1 is used instead.
            FormulaData  P0 = (EMA((((C - LLV(L, 13))/IF(HHV(H,13) > LLV(L,13), HHV(H,13) - LLV(L,13), (FormulaData)1))), 3)); P0.Name = "P0";
            FormulaData  P1 = (EMA((((C - LLV(L, 21))/IF(HHV(H,21) > LLV(L,21), HHV(H,21) - LLV(L,21), (FormulaData)1))), 3)); P1.Name = "P1";
            FormulaData  P2 = (EMA((((C - LLV(L, 34))/IF(HHV(H,34) > LLV(L,34), HHV(H,34) - LLV(L,34), (FormulaData)1))), 3)); P2.Name = "P2";
            FormulaData  P3 = (EMA((((C - LLV(L, 55))/IF(HHV(H,55) > LLV(L,55), HHV(H,55) - LLV(L,55), (FormulaData)1))), 3)); P3.Name = "P3";
            FormulaData  P4 = (EMA((((C - LLV(L, 89))/IF(HHV(H,89) > LLV(L,89), HHV(H,89) - LLV(L,89), (FormulaData)1))), 3)); P4.Name = "P4";
            // Rescales P0 against its own 13-bar low and high, so A0 nears 1 when P0 sits at the
            // top of its window. For example, a window low of 0.2, a high of 0.6 and a current 0.5
            // give (0.5 − 0.2) / 0.4 = 0.75 before the 3-bar EMA.
            FormulaData  A0 = (EMA((((P0 - LLV(P0, 13))/(HHV(P0,13) - LLV(P0,13)))), 3)); A0.Name = "A0";
            FormulaData  A1 = (EMA((((P1 - LLV(P1, 21))/(HHV(P1,21) - LLV(P1,21)))), 3)); A1.Name = "A1";
            FormulaData  A2 = (EMA((((P2 - LLV(P2, 34))/(HHV(P2,34) - LLV(P2,34)))), 3)); A2.Name = "A2";
            FormulaData  A3 = (EMA((((P3 - LLV(P3, 55))/(HHV(P3,55) - LLV(P3,55)))), 3)); A3.Name = "A3";
            FormulaData  A4 = (EMA((((P4 - LLV(P4, 89))/(HHV(P4,89) - LLV(P4,89)))), 3)); A4.Name = "A4";
            // Weights the five cycles 1 to 5, and dividing by their sum of 15 keeps the blend on
            // the 0 to 1 scale of the A series. Two 2-bar averages then smooth it, and 100 turns
            // it into a percent. For example, A0 to A4 all at 0.6 give 9 / 15 = 0.6, so OST
            // settles at 60.
            FormulaData  OST = (MA(MA(((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15), 2), 2) * 100); OST.Name = "OST";
            // Con1 and Con2 split at 50, so exactly one of them holds on each bar, and 50 itself
            // counts on the bull side.
            FormulaData  Con1 = (OST >= 50); Con1.Name = "Con1";
            FormulaData  Con2 = (OST < 50); Con2.Name = "Con2";
            // Con3 and Con4 compare with the previous bar; when OST is unchanged neither holds, so
            // none of the four states below is set on that bar.
            FormulaData Con3 = (OST > REF(OST, 1)); Con3.Name = "Con3";
            FormulaData  Con4 = (OST < REF(OST, 1)); Con4.Name = "Con4";
            // Each state flag is 1 or 0 and pairs one zone test with one direction test, so at
            // most one of the four is 1 on any bar. The color strings are display attributes for
            // the series.
            FormulaData  BullRise = (IF((Con1 & Con3), 1, 0)); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData  BullFall = (IF((Con1 & Con4), 1, 0)); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData  BearFall = (IF((Con2 & Con4), 1, 0)); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData  BearRise = (IF((Con2 & Con3), 1, 0)); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            FormulaData  Signal = (MA(OST, 2)); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            // UZ and LZ form a band 1.3185 standard deviations around the 34-bar mean of OST; a
            // mean of 50 and a deviation of 10 give 63.185 and 36.815.
            FormulaData  UZ = (MA(OST, 34) + (1.3185 * STD(OST, 34))); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData  LZ = (MA(OST, 34) - (1.3185 * STD(OST, 34))); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Because BullFall only takes 0 or 1, crossing 0.5 picks out the bar where it switches
            // from 0 to 1. That is the first bar of each run of falling-above-50 bars, not the
            // bars that follow.
            FormulaData  Event = (CROSS(BullFall, 0.5)); Event.Name = "Event";
             
            // Only Event is placed in the returned package; the other named series stay local to
            // this call.
            FormulaData[] datas = new FormulaData[] {
   						Event,        						};
			return new FormulaPackage(datas, "");
        }
        
   		
		/// <summary>
		/// LongName and Description are the same in all three classes, so these members do not tell
		/// the formulas apart.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// 抄底逃顶（F）-13,21,34,55,89-牛市上涨
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_13_21_34_55_89_BullRise : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Cycles_13_21_34_55_89_BullRise(){}
    
            
        /// <summary>
        /// Repeats the preceding pipeline unchanged up to Event. A change to any period or weight
        /// has to be made in all three classes to keep them reporting on the same oscillator.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData  P0 = (EMA((((C - LLV(L, 13))/IF(HHV(H,13) > LLV(L,13), HHV(H,13) - LLV(L,13), (FormulaData)1))), 3)); P0.Name = "P0";
            FormulaData  P1 = (EMA((((C - LLV(L, 21))/IF(HHV(H,21) > LLV(L,21), HHV(H,21) - LLV(L,21), (FormulaData)1))), 3)); P1.Name = "P1";
            FormulaData  P2 = (EMA((((C - LLV(L, 34))/IF(HHV(H,34) > LLV(L,34), HHV(H,34) - LLV(L,34), (FormulaData)1))), 3)); P2.Name = "P2";
            FormulaData  P3 = (EMA((((C - LLV(L, 55))/IF(HHV(H,55) > LLV(L,55), HHV(H,55) - LLV(L,55), (FormulaData)1))), 3)); P3.Name = "P3";
            FormulaData  P4 = (EMA((((C - LLV(L, 89))/IF(HHV(H,89) > LLV(L,89), HHV(H,89) - LLV(L,89), (FormulaData)1))), 3)); P4.Name = "P4";
            FormulaData  A0 = (EMA((((P0 - LLV(P0, 13))/(HHV(P0,13) - LLV(P0,13)))), 3)); A0.Name = "A0";
            FormulaData  A1 = (EMA((((P1 - LLV(P1, 21))/(HHV(P1,21) - LLV(P1,21)))), 3)); A1.Name = "A1";
            FormulaData  A2 = (EMA((((P2 - LLV(P2, 34))/(HHV(P2,34) - LLV(P2,34)))), 3)); A2.Name = "A2";
            FormulaData  A3 = (EMA((((P3 - LLV(P3, 55))/(HHV(P3,55) - LLV(P3,55)))), 3)); A3.Name = "A3";
            FormulaData  A4 = (EMA((((P4 - LLV(P4, 89))/(HHV(P4,89) - LLV(P4,89)))), 3)); A4.Name = "A4";
            FormulaData  OST = (MA(MA(((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15), 2), 2) * 100); OST.Name = "OST";
            FormulaData  Con1 = (OST >= 50); Con1.Name = "Con1";
            FormulaData  Con2 = (OST < 50); Con2.Name = "Con2";
            FormulaData Con3 = (OST > REF(OST, 1)); Con3.Name = "Con3";
            FormulaData  Con4 = (OST < REF(OST, 1)); Con4.Name = "Con4";
            FormulaData  BullRise = (IF((Con1 & Con3), 1, 0)); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData  BullFall = (IF((Con1 & Con4), 1, 0)); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData  BearFall = (IF((Con2 & Con4), 1, 0)); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData  BearRise = (IF((Con2 & Con3), 1, 0)); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            FormulaData  Signal = (MA(OST, 2)); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData  UZ = (MA(OST, 34) + (1.3185 * STD(OST, 34))); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData  LZ = (MA(OST, 34) - (1.3185 * STD(OST, 34))); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Fires on the first bar of each rising-above-50 run, when BullRise switches from 0 to
            // 1.
            FormulaData  Event = (CROSS(BullRise, 0.5)); Event.Name = "Event";
             
            FormulaData[] datas = new FormulaData[] {
   						Event,        						};
			return new FormulaPackage(datas, "");
        }
        
   		
		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// 抄底逃顶（F）-13,21,34,55,89-熊市转牛市上涨
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_13_21_34_55_89_BullRise_XA0 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Cycles_13_21_34_55_89_BullRise_XA0(){}
    
            
        /// <summary>
        /// Same pipeline as the two classes above; only the Event condition differs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData  P0 = (EMA((((C - LLV(L, 13))/IF(HHV(H,13) > LLV(L,13), HHV(H,13) - LLV(L,13), (FormulaData)1))), 3)); P0.Name = "P0";
            FormulaData  P1 = (EMA((((C - LLV(L, 21))/IF(HHV(H,21) > LLV(L,21), HHV(H,21) - LLV(L,21), (FormulaData)1))), 3)); P1.Name = "P1";
            FormulaData  P2 = (EMA((((C - LLV(L, 34))/IF(HHV(H,34) > LLV(L,34), HHV(H,34) - LLV(L,34), (FormulaData)1))), 3)); P2.Name = "P2";
            FormulaData  P3 = (EMA((((C - LLV(L, 55))/IF(HHV(H,55) > LLV(L,55), HHV(H,55) - LLV(L,55), (FormulaData)1))), 3)); P3.Name = "P3";
            FormulaData  P4 = (EMA((((C - LLV(L, 89))/IF(HHV(H,89) > LLV(L,89), HHV(H,89) - LLV(L,89), (FormulaData)1))), 3)); P4.Name = "P4";
            FormulaData  A0 = (EMA((((P0 - LLV(P0, 13))/(HHV(P0,13) - LLV(P0,13)))), 3)); A0.Name = "A0";
            FormulaData  A1 = (EMA((((P1 - LLV(P1, 21))/(HHV(P1,21) - LLV(P1,21)))), 3)); A1.Name = "A1";
            FormulaData  A2 = (EMA((((P2 - LLV(P2, 34))/(HHV(P2,34) - LLV(P2,34)))), 3)); A2.Name = "A2";
            FormulaData  A3 = (EMA((((P3 - LLV(P3, 55))/(HHV(P3,55) - LLV(P3,55)))), 3)); A3.Name = "A3";
            FormulaData  A4 = (EMA((((P4 - LLV(P4, 89))/(HHV(P4,89) - LLV(P4,89)))), 3)); A4.Name = "A4";
            FormulaData  OST = (MA(MA(((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15), 2), 2) * 100); OST.Name = "OST";
            FormulaData  Con1 = (OST >= 50); Con1.Name = "Con1";
            FormulaData  Con2 = (OST < 50); Con2.Name = "Con2";
            FormulaData Con3 = (OST > REF(OST, 1)); Con3.Name = "Con3";
            FormulaData  Con4 = (OST < REF(OST, 1)); Con4.Name = "Con4";
            FormulaData  BullRise = (IF((Con1 & Con3), 1, 0)); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData  BullFall = (IF((Con1 & Con4), 1, 0)); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData  BearFall = (IF((Con2 & Con4), 1, 0)); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData  BearRise = (IF((Con2 & Con3), 1, 0)); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            FormulaData  Signal = (MA(OST, 2)); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData  UZ = (MA(OST, 34) + (1.3185 * STD(OST, 34))); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData  LZ = (MA(OST, 34) - (1.3185 * STD(OST, 34))); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Adds a test on the bar before the BullRise switch: it must have been BearFall or
            // BearRise, meaning OST was below 50 and moving. For example, OST at 45, 48 and then
            // 53 fires, because 48 rose from 45 and set BearRise. OST at 45, 45 and then 53 does
            // not fire, because the flat bar at 45 sets neither bear flag.
            FormulaData  Event = ((CROSS(BullRise, 0.5) & (REF(BearFall, 1) > 0 | REF(BearRise, 1) > 0))); Event.Name = "Event";
             
            FormulaData[] datas = new FormulaData[] {
   						Event,        						};
			return new FormulaPackage(datas, "");
        }
        
   		
		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{
			get { return ""; }
		}
    }
}
