/*
 * Two chart formulas each compute a six-bar breakout switch and a trend filter, and plot Long and
 * Short signals with shaded background regions. Each Run call binds the data provider first and
 * then derives every series from close, high and low. The trend filter gates the switch, so a
 * signal appears only when both agree. The two classes differ only in how the trend filter TD is
 * built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Uses a 65-bar moving average of the close as its trend filter.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_6_Day_Range_Switch_w_65CC : FormulaBase
    {
		public HK_PS_6_Day_Range_Switch_w_65CC()
        {
        }
		
		public override FormulaPackage Run( IDataProvider DP )
        {
            DataProvider = DP;
			// The comparison sum over 5 bars can exceed 4 only when all five bars qualify, so TD
			// is -1 after five closes below the average, 1 after five above, and otherwise 0.
			var TD = IF(SUM((C < MA(C, 65)), 5)> 4, -1, IF(SUM((C > MA(C, 65)), 5)> 4, 1, 0));
			(TD).Name="TD"; (TD).SetAttrs("colorstick");
			// The six-bar window is the current bar plus five prior. If the close beats the
			// previous bar's six-bar high, D9 drops to the six-bar low; otherwise it stays at the
			// six-bar high. For example, with prior six-bar high 12 and close 13, D9 becomes the
			// six-bar low.
			var D9 = IF(C > REF( MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 1), 
				 MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 
				 MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5))))))
			);
			(D9).Name="D9";
			// Mirrors D9: when the close breaks under the previous six-bar low, D10 jumps to the
			// six-bar high.
			var D10 = IF(C < REF( MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 1), 
				 MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 
				 MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5))))))
			);
			(D10).Name="D10";
			var A6 = CROSS(C, D9);
			(A6).Name="A6";
			var B6 = CROSS(D10, C);
			(B6).Name="B6";
			// Long holds while the upward cross is more recent than the downward one and the trend
			// filter is positive.
			var Long = BARSSINCE(A6) < BARSSINCE(B6) & TD > 0;
			(Long).Name="Long"; (Long).SetAttrs("ColorGreen");
			var Short = BARSSINCE(A6) > BARSSINCE(B6) & TD < 0;
			(Short).Name="Short"; (Short).SetAttrs("ColorRed");
			// The Long and Short region fills use the signal series as their upper bound. The
			// neutral region is filled only when neither signal holds.
			var PRE_TRADE_OSC_BG = FILLRGN(Long > 0, 0, Long);
			(PRE_TRADE_OSC_BG).SetAttrs("Brush#50008000");
			var PRE_TRADE_OSC_BG_1 = FILLRGN(Short > 0, 0, Short);
			(PRE_TRADE_OSC_BG_1).SetAttrs("Brush#50800000");
			var NO_TRADE_OSC_BG = FILLRGN(Long == 0 & Short == 0, 0, 1);
			(NO_TRADE_OSC_BG).SetAttrs("Brush#501E90FF");
			
			// Only the signals and fills are output. TD, D9 and D10 are intermediate series.
			return new FormulaPackage(new FormulaData[]{Long, Short, PRE_TRADE_OSC_BG, PRE_TRADE_OSC_BG_1, NO_TRADE_OSC_BG}, "");
		}
			
		public override string LongName
		{
			get
			{
				return "System";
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
	/// <summary>
	/// Same switch as above, but TD comes from the close's position relative to 50-bar and 200-bar
	/// averages.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_6_Day_Range_Switch_w_TADP : FormulaBase
    {
		public HK_PS_6_Day_Range_Switch_w_TADP()
        {
        }
		
		public override FormulaPackage Run( IDataProvider DP )
        {
            DataProvider = DP;
			var ML1 = MA(CLOSE, 50);
			(ML1).Name="ML1";
			var ML2 = MA(CLOSE, 200);
			(ML2).Name="ML2";
			// Under strict inequalities these six tests are mutually exclusive. If the close or
			// the averages are equal, all six are 0.
			var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
			(RecP).Name="RecP"; (RecP).SetAttrs("ColorLightGreen");
			var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
			(WarnP).Name="WarnP"; (WarnP).SetAttrs("ColorOrange");
			var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
			(AcumP).Name="AcumP"; (AcumP).SetAttrs("ColorGreen");
			var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
			(DispP).Name="DispP"; (DispP).SetAttrs("ColorRed");
			var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
			(BullP).Name="BullP"; (BullP).SetAttrs("ColorDarkGreen");
			var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
			(BearP).Name="BearP"; (BearP).SetAttrs("ColorDarkRed");
			// TD ranges from -3 to 3. For example, with ML1=90, ML2=100 and close 95, only RecP
			// fires, so TD is 1 and Long is allowed.
			var TD = RecP+WarnP+AcumP+DispP+BullP+BearP;
			(TD).Name="TD";
			var D9 = IF(C > REF( MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 1), 
				 MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 
				 MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5))))))
			);
			(D9).Name="D9";
			var D10 = IF(C < REF( MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 1), 
				 MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 
				 MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5))))))
			);
			(D10).Name="D10";
			var A6 = CROSS(C, D9);
			(A6).Name="A6";
			var B6 = CROSS(D10, C);
			(B6).Name="B6";
			var Long = BARSSINCE(A6) < BARSSINCE(B6) & TD > 0;
			(Long).Name="Long"; (Long).SetAttrs("ColorGreen");
			var Short = BARSSINCE(A6) > BARSSINCE(B6) & TD < 0;
			(Short).Name="Short"; (Short).SetAttrs("ColorRed");
			var PRE_TRADE_OSC_BG = FILLRGN(Long > 0, 0, Long);
			(PRE_TRADE_OSC_BG).SetAttrs("Brush#50008000");
			var PRE_TRADE_OSC_BG_1 = FILLRGN(Short > 0, 0, Short);
			(PRE_TRADE_OSC_BG_1).SetAttrs("Brush#50800000");
			var NO_TRADE_OSC_BG = FILLRGN(Long == 0 & Short == 0, 0, 1);
			(NO_TRADE_OSC_BG).SetAttrs("Brush#501E90FF");
			
			return new FormulaPackage(new FormulaData[]{Long, Short, PRE_TRADE_OSC_BG, PRE_TRADE_OSC_BG_1, NO_TRADE_OSC_BG}, "");
		}
			
		public override string LongName
		{
			get
			{
				return "System";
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
