/*
 * Computes a long/short regime signal from price bars by pairing a trend filter, which compares
 * the last five closes with their 65-bar average, with breakouts of a ten-bar high/low channel.
 * Run builds each series from the ones before it and returns the Long and Short flags plus three
 * background fills that shade long, short and neutral bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_10_Day_Range_Switch_w_65CC : FormulaBase
	{
		public HK_PS_10_Day_Range_Switch_w_65CC()
		{
			
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

            // Summing five true/false comparisons counts the hits, so a sum above 4 needs all five
            // closes below the 65-bar average (giving -1) or all five above it (giving 1). For
            // example, four closes below and one above gives 0.
            FormulaData TD = IF(SUM((C < MA(C, 65)), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            // The nested MAX and MIN chains take the highest high and lowest low over the current
            // bar and the nine before it. A close above the previous bar's 10-bar high switches
            // D17 to the 10-bar low; otherwise D17 is the 10-bar high.
            FormulaData _D17 = IF(C > REF(MAX(new FormulaData[] { H, MAX(new FormulaData[] { REF(H, 1), MAX(new FormulaData[] { REF(H, 2), MAX(new FormulaData[] { REF(H, 3), MAX(new FormulaData[] { REF(H, 4), MAX(new FormulaData[] { REF(H, 5), MAX(new FormulaData[] { REF(H, 6), MAX(new FormulaData[] { REF(H, 7), MAX(new FormulaData[] { REF(H, 8), REF(H, 9) }) }) }) }) }) }) }) }) }), 1), MIN(new FormulaData[] { L, MIN(new FormulaData[] { REF(L, 1), MIN(new FormulaData[] { REF(L, 2), MIN(new FormulaData[] { REF(L, 3), MIN(new FormulaData[] { REF(L, 4), MIN(new FormulaData[] { REF(L, 5), MIN(new FormulaData[] { REF(L, 6), MIN(new FormulaData[] { REF(L, 7), MIN(new FormulaData[] { REF(L, 8), REF(L, 9) }) }) }) }) }) }) }) }) }), MAX(new FormulaData[] { H, MAX(new FormulaData[] { REF(H, 1), MAX(new FormulaData[] { REF(H, 2), MAX(new FormulaData[] { REF(H, 3), MAX(new FormulaData[] { REF(H, 4), MAX(new FormulaData[] { REF(H, 5), MAX(new FormulaData[] { REF(H, 6), MAX(new FormulaData[] { REF(H, 7), MAX(new FormulaData[] { REF(H, 8), REF(H, 9) }) }) }) }) }) }) }) }) }));
            _D17.Name = "D17";
            // This mirrors D17: a close below the previous bar's 10-bar low switches D18 to the
            // 10-bar high, and otherwise D18 is the 10-bar low.
            FormulaData _D18 = IF(C < REF(MIN(new FormulaData[] { L, MIN(new FormulaData[] { REF(L, 1), MIN(new FormulaData[] { REF(L, 2), MIN(new FormulaData[] { REF(L, 3), MIN(new FormulaData[] { REF(L, 4), MIN(new FormulaData[] { REF(L, 5), MIN(new FormulaData[] { REF(L, 6), MIN(new FormulaData[] { REF(L, 7), MIN(new FormulaData[] { REF(L, 8), REF(L, 9) }) }) }) }) }) }) }) }) }), 1), MAX(new FormulaData[] { H, MAX(new FormulaData[] { REF(H, 1), MAX(new FormulaData[] { REF(H, 2), MAX(new FormulaData[] { REF(H, 3), MAX(new FormulaData[] { REF(H, 4), MAX(new FormulaData[] { REF(H, 5), MAX(new FormulaData[] { REF(H, 6), MAX(new FormulaData[] { REF(H, 7), MAX(new FormulaData[] { REF(H, 8), REF(H, 9) }) }) }) }) }) }) }) }) }), MIN(new FormulaData[] { L, MIN(new FormulaData[] { REF(L, 1), MIN(new FormulaData[] { REF(L, 2), MIN(new FormulaData[] { REF(L, 3), MIN(new FormulaData[] { REF(L, 4), MIN(new FormulaData[] { REF(L, 5), MIN(new FormulaData[] { REF(L, 6), MIN(new FormulaData[] { REF(L, 7), MIN(new FormulaData[] { REF(L, 8), REF(L, 9) }) }) }) }) }) }) }) }) }));
            _D18.Name = "D18";
            // A10 marks bars where the close crosses above D17, and B10 marks bars where the close
            // drops below D18.
            FormulaData A10 = CROSS(C, _D17);
            A10.Name = "A10";
            FormulaData B10 = CROSS(_D18, C);
            B10.Name = "B10";
            // Long needs the up-cross to be the more recent event and TD at 1. For example, A10 3
            // bars ago, B10 8 bars ago and TD 1 gives Long.
            FormulaData Long = (BARSSINCE(A10) < BARSSINCE(B10)) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short needs the down-cross to be the more recent event and TD at -1, so equal bar
            // counts set neither flag.
            FormulaData Short = (BARSSINCE(A10) > BARSSINCE(B10)) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Each fill shades from 0 up to the flag's value, only on bars where that flag is set.
            FormulaData BACKGROUNDSTYLE_1 = FILLRGN(Long > 0, 0, Long);
            BACKGROUNDSTYLE_1.SetAttrs("Brush#50008000");
            FormulaData BACKGROUNDSTYLE_2 = FILLRGN(Short > 0, 0, Short);
            BACKGROUNDSTYLE_2.SetAttrs("Brush#50800000");
            // Bars with neither flag set get a fill from 0 to 1.
            FormulaData BACKGROUNDSTYLE_3 = FILLRGN((Long == 0) & (Short == 0), 0, 1);
            BACKGROUNDSTYLE_3.SetAttrs("Brush#501E90FF");
			
			// TD, D17, D18, A10 and B10 only feed the returned flags and are not outputs
			// themselves.
			return new FormulaPackage(new FormulaData[]{Long, Short, BACKGROUNDSTYLE_1, BACKGROUNDSTYLE_2, BACKGROUNDSTYLE_3},"");
		}
		
		public override string LongName
		{
			get { return "System"; }
		}
	
		public override string Description
		{
			get { return ""; }
		}
	}
}
