/*
 * Builds a chart event series from high and low data. For each of ten lookbacks, 5 through 50 in
 * steps of 5, it forms two band spreads and a normalized trigger value, then reduces each trigger
 * to a 0/1 flag by its sign. The flags are summed into a 0–100 score, which is smoothed with MA
 * over 3. The returned series marks where the score crosses above that smoothed line. Run assigns
 * DataProvider before any series is built from H and L.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The class declares no fields, so each call to Run rebuilds every series from the provider it
	/// is given.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_5_Thru_50_LANDANIX: FormulaBase
	{
            public HK_Oracle_Bands_Trend_Trigger_Factor_5_Thru_50_LANDANIX()
		{
		}

		/// <summary>
		/// The intermediate series carry short names such as bp5, sp5, ttf5 and A5 so they can be
		/// told apart, but the package returned here holds only the series named Event.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
                    // This must come first, because every HHV, LLV and REF call below reads H and
                    // L from this provider.
                    DataProvider = DP;

                    // bp5 is HHV of H over 5 minus LLV of L over 5, shifted back 5 bars by REF.
                    // Each following group of three lines repeats this pattern and uses the same
                    // lookback N in every place it appears.
                    FormulaData esBandsPeriod51 = HHV(H, 5) - REF(LLV(L, 5), 5); esBandsPeriod51.Name = "bp5";
                    // sp5 mirrors bp5, with the shift on the other side: HHV of H taken 5 bars
                    // back through REF, minus the current LLV of L over 5.
                    FormulaData esBandsPeriod52 = REF(HHV(H, 5), 5) - LLV(L, 5); esBandsPeriod52.Name = "sp5";
                    // The difference of the spreads is divided by their mean and scaled by 100.
                    // For example, bp=6 and sp=2 give (6-2)/(0.5*8)*100 = 100, and bp=2 and sp=6
                    // give -100. Equal spreads give 0.
                    FormulaData esFormulaPeriod50 = (esBandsPeriod51 - esBandsPeriod52) / (0.5 * (esBandsPeriod51 + esBandsPeriod52)) * 100; esFormulaPeriod50.Name = "ttf5";
                    FormulaData esBandsPeriod101 = HHV(H, 10) - REF(LLV(L, 10), 10); esBandsPeriod101.Name = "bp10";
                    FormulaData esBandsPeriod102 = REF(HHV(H, 10), 10) - LLV(L, 10); esBandsPeriod102.Name = "sp10";
                    FormulaData esFormulaPeriod100 = (esBandsPeriod101 - esBandsPeriod102) / (0.5 * (esBandsPeriod101 + esBandsPeriod102)) * 100; esFormulaPeriod100.Name = "ttf10";
                    FormulaData esBandsPeriod151 = HHV(H, 15) - REF(LLV(L, 15), 15); esBandsPeriod151.Name = "bp15";
                    FormulaData esBandsPeriod152 = REF(HHV(H, 15), 15) - LLV(L, 15); esBandsPeriod152.Name = "sp15";
                    FormulaData esFormulaPeriod150 = (esBandsPeriod151 - esBandsPeriod152) / (0.5 * (esBandsPeriod151 + esBandsPeriod152)) * 100; esFormulaPeriod150.Name = "ttf15";
                    FormulaData esBandsPeriod201 = HHV(H, 20) - REF(LLV(L, 20), 20); esBandsPeriod201.Name = "bp20";
                    FormulaData esBandsPeriod202 = REF(HHV(H, 20), 20) - LLV(L, 20); esBandsPeriod202.Name = "sp20";
                    FormulaData esFormulaPeriod200 = (esBandsPeriod201 - esBandsPeriod202) / (0.5 * (esBandsPeriod201 + esBandsPeriod202)) * 100; esFormulaPeriod200.Name = "ttf20";
                    FormulaData esBandsPeriod251 = HHV(H, 25) - REF(LLV(L, 25), 25); esBandsPeriod251.Name = "bp25";
                    FormulaData esBandsPeriod252 = REF(HHV(H, 25), 25) - LLV(L, 25); esBandsPeriod252.Name = "sp25";
                    FormulaData esFormulaPeriod250 = (esBandsPeriod251 - esBandsPeriod252) / (0.5 * (esBandsPeriod251 + esBandsPeriod252)) * 100; esFormulaPeriod250.Name = "ttf25";
                    FormulaData esBandsPeriod301 = HHV(H, 30) - REF(LLV(L, 30), 30); esBandsPeriod301.Name = "bp30";
                    FormulaData esBandsPeriod302 = REF(HHV(H, 30), 30) - LLV(L, 30); esBandsPeriod302.Name = "sp30";
                    FormulaData esFormulaPeriod300 = (esBandsPeriod301 - esBandsPeriod302) / (0.5 * (esBandsPeriod301 + esBandsPeriod302)) * 100; esFormulaPeriod300.Name = "ttf30";
                    FormulaData esBandsPeriod351 = HHV(H, 35) - REF(LLV(L, 35), 35); esBandsPeriod351.Name = "bp35";
                    FormulaData esBandsPeriod352 = REF(HHV(H, 35), 35) - LLV(L, 35); esBandsPeriod352.Name = "sp35";
                    FormulaData esFormulaPeriod350 = (esBandsPeriod351 - esBandsPeriod352) / (0.5 * (esBandsPeriod351 + esBandsPeriod352)) * 100; esFormulaPeriod350.Name = "ttf35";
                    FormulaData esBandsPeriod401 = HHV(H, 40) - REF(LLV(L, 40), 40); esBandsPeriod401.Name = "bp40";
                    FormulaData esBandsPeriod402 = REF(HHV(H, 40), 40) - LLV(L, 40); esBandsPeriod402.Name = "sp40";
                    FormulaData esFormulaPeriod400 = (esBandsPeriod401 - esBandsPeriod402) / (0.5 * (esBandsPeriod401 + esBandsPeriod402)) * 100; esFormulaPeriod400.Name = "ttf40";
                    FormulaData esBandsPeriod451 = HHV(H, 45) - REF(LLV(L, 45), 45); esBandsPeriod451.Name = "bp45";
                    FormulaData esBandsPeriod452 = REF(HHV(H, 45), 45) - LLV(L, 45); esBandsPeriod452.Name = "sp45";
                    FormulaData esFormulaPeriod450 = (esBandsPeriod451 - esBandsPeriod452) / (0.5 * (esBandsPeriod451 + esBandsPeriod452)) * 100; esFormulaPeriod450.Name = "ttf45";
                    // The lookback of 50 is the last of the ten groups. Its trigger feeds A50
                    // below through the name esFormulaPeriod500.
                    FormulaData esBandsPeriod501 = HHV(H, 50) - REF(LLV(L, 50), 50); esBandsPeriod501.Name = "bp50";
                    FormulaData esBandsPeriod502 = REF(HHV(H, 50), 50) - LLV(L, 50); esBandsPeriod502.Name = "sp50";
                    FormulaData esFormulaPeriod500 = (esBandsPeriod501 - esBandsPeriod502) / (0.5 * (esBandsPeriod501 + esBandsPeriod502)) * 100; esFormulaPeriod500.Name = "ttf50";
                    
                    // Each flag is 1 when its trigger is zero or above, and 0 otherwise. An exact
                    // 0, from equal spreads, therefore counts on the positive side.
                    FormulaData esPeriod5 = IF(esFormulaPeriod50 >= 0, 1, 0); esPeriod5.Name = "A5";
                    FormulaData esPeriod10 = IF(esFormulaPeriod100 >= 0, 1, 0); esPeriod10.Name = "A10";
                    FormulaData esPeriod15 = IF(esFormulaPeriod150 >= 0, 1, 0); esPeriod15.Name = "A15";
                    FormulaData esPeriod20 = IF(esFormulaPeriod200 >= 0, 1, 0); esPeriod20.Name = "A20";
                    FormulaData esPeriod25 = IF(esFormulaPeriod250 >= 0, 1, 0); esPeriod25.Name = "A25";
                    FormulaData esPeriod30 = IF(esFormulaPeriod300 >= 0, 1, 0); esPeriod30.Name = "A30";
                    FormulaData esPeriod35 = IF(esFormulaPeriod350 >= 0, 1, 0); esPeriod35.Name = "A35";
                    FormulaData esPeriod40 = IF(esFormulaPeriod400 >= 0, 1, 0); esPeriod40.Name = "A40";
                    FormulaData esPeriod45 = IF(esFormulaPeriod450 >= 0, 1, 0); esPeriod45.Name = "A45";
                    FormulaData esPeriod50 = IF(esFormulaPeriod500 >= 0, 1, 0); esPeriod50.Name = "A50";
                    
                    // Ten 0/1 flags multiplied by 10 keep Total between 0 and 100 in steps of 10.
                    // For example, seven non-negative triggers give 70.
                    FormulaData Total = (esPeriod5 + esPeriod10 + esPeriod15 + esPeriod20 + esPeriod25 + esPeriod30 + esPeriod35 + esPeriod40 + esPeriod45 + esPeriod50) * 10; Total.Name = "Total";
                    Total.SetAttrs("Width2,ColorBlack" );
                    // TotalA is MA of Total over 3 bars and is the line that the cross test below
                    // compares Total against.
                    FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
                    TotalA.SetAttrs( "Width2,ColorRed" );

                    // Event marks bars where Total crosses above TotalA, which means the score
                    // rises past its own 3-bar smoothing. It is the only series placed in the
                    // package.
                    FormulaData result = CROSSABOVE(Total, TotalA); result.SetAttrs("ColorGreen"); result.Name = "Event";
                    
                    return new FormulaPackage(new FormulaData[] { result }, "");
		}

                /// <summary>
                /// LongName returns the same text as the result series name, and Description is
                /// empty.
                /// </summary>
                public override string LongName { get { return "Event"; } }
                public override string Description { get { return ""; } }
	}
}
