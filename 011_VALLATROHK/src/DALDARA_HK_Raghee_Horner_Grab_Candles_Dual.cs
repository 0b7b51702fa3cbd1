/*
 * Draws price candles coloured by where each close sits against two bands of exponential averages,
 * one short and one long. Run builds each band from averages of high, close and low, and shades
 * the space between the high and low averages. It then puts every bar above, below or inside each
 * band. Those states, together with whether the close rose or fell from the prior bar, select
 * which of thirty candle series holds that bar. The mode parameter registered in the constructor
 * decides which group of series can ever hold data.
 */
namespace VALLATRO.HK 
{ 
	using System; 
	using System.Drawing; 
	using JalveVel.Edge.Scripting.DataProvider; 
	using JalveVel.Edge; 
	using JalveVel.Edge.Scripting; 

	[UserCategoryAttribute("HK")] 
	public class DALDARA_HK_Raghee_Horner_Grab_Candles_Dual : FormulaBase 
	{ 
		/// <summary>
		/// Period of the short averages HB, CB and LB. The constructor registers it with default 8
		/// and bounds 0 to 100.
		/// </summary>
		public double L1; 
		/// <summary>
		/// Period of the long averages HBb, CBb and LBb, registered with default 64 and the same
		/// bounds as L1.
		/// </summary>
		public double L2; 
		/// <summary>
		/// Mode selector, read in Run only through equality tests against 1, 2 and 3. Because it is
		/// registered as a Double, a fractional value such as 1.5 matches no test and leaves every
		/// candle series empty.
		/// </summary>
		public double DALDARA; 

		public DALDARA_HK_Raghee_Horner_Grab_Candles_Dual() 
		{ 
			// The name strings match the field names. The next three arguments give the default
			// and the lower and upper bounds.
			this.AddParam("L1", "8", "0", "100", "", FormulaParamType.Double); 
			this.AddParam("L2", "64", "0", "100", "", FormulaParamType.Double); 
			this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double); 
		} 

		/// <summary>
		/// The DALDARA setting decides which candle series can show. 1 colours candles by the short
		/// band (L1), 2 by the long band (L2), and 3 by both bands together. With 0, the only other
		/// value the parameter range allows, no candle series is drawn, and only the bands and
		/// fills remain.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) 
		{ 
			// Assigned before any series is built, so that HIGH, CLOSE, EMA and the other helpers
			// below work on this provider's bars.
			this.DataProvider = DP; 
			// Each bar's high is at least its low, and both averages use the same positive
			// weights. So HB never falls below LB, and the fill and the Sys1 test always see an
			// upper and a lower edge.
			var HB = EMA(HIGH, L1); HB.Name = "HB"; HB.SetAttrs("width2,ColorGreen"); 
			var CB = EMA(CLOSE, L1); CB.Name = "CB"; CB.SetAttrs("width2,ColorBlue"); 
			var LB = EMA(LOW, L1); LB.Name = "LB"; LB.SetAttrs("width2,ColorRed"); 
			var HBb = EMA(HIGH, L2); HBb.Name = "HBb"; HBb.SetAttrs("width3,ColorGreen"); 
			var CBb = EMA(CLOSE, L2); CBb.Name = "CBb"; CBb.SetAttrs("width3,ColorBlue"); 
			var LBb = EMA(LOW, L2); LBb.Name = "LBb"; LBb.SetAttrs("width3,ColorRed"); 
			// Each fill spans the high-to-low averages of one band, so the shaded width shows that
			// band's spread.
			var Fill1 = FILLRGN(1, HB, LB); Fill1.SetAttrs("Brush#20008000"); 
			var Fill2 = FILLRGN(1, HBb, LBb); Fill2.SetAttrs("Brush#20800000"); 
			// Equal closes count as up. Closeup and CloseDn therefore split every bar that has a
			// prior close, which the disjoint candle conditions below rely on.
			var Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup"; 
			var CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn"; 
			// Both tests are strict. Example with HB 104 and LB 100: a close of 105 gives 1 and a
			// close of 99 gives -1. A close of 102, or of exactly 104, gives 0.
			var Sys1 = IF((CLOSE > HB), 1, IF((CLOSE < LB), -1, 0)); Sys1.Name = "Sys1"; 
			// The same three-way state against the long band. Only modes 2 and 3 read Sys2.
			var Sys2 = IF((CLOSE > HBb), 1, IF((CLOSE < LBb), -1, 0)); Sys2.Name = "Sys2"; 
			// Each AA series holds the bar data only where its condition is true and NaN
			// everywhere else. Within one DALDARA mode the conditions are disjoint, so at most one
			// coloured candle series paints a given bar. This holds for 3 band states × 2
			// directions in modes 1 and 2, and 3 × 3 × 2 in mode 3. A new case must keep this
			// disjointness, or two candles would overlap.
			var AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA1, false); 
			AA1.Name = "AA1"; 
			// Within each pair, the up-close series uses a white brush and the down-close series a
			// brush in its outline colour. So fill shows the bar's direction and colour shows the
			// band state.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
			var AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA2, false); 
			AA2.Name = "AA2"; 
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
			var AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA3, false); 
			AA3.Name = "AA3"; 
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			var AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA4, false); 
			AA4.Name = "AA4"; 
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue"); 
			var AA5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA5, false); 
			AA5.Name = "AA5"; 
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			var AA6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA6, false); 
			AA6.Name = "AA6"; 
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			var AA7 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA7, false); 
			AA7.Name = "AA7"; 
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
			var AA8 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA8, false); 
			AA8.Name = "AA8"; 
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
			var AA9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA9, false); 
			AA9.Name = "AA9"; 
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			var AA10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA10, false); 
			AA10.Name = "AA10"; 
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue"); 
			var AA11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA11, false); 
			AA11.Name = "AA11"; 
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			var AA12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA12, false); 
			AA12.Name = "AA12"; 
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			// In mode 3 the colour follows the pair of states, and several pairs share a colour.
			// For example, Sys1 1 with Sys2 -1 and Sys1 0 with Sys2 1 both draw cyan, so a colour
			// alone does not show which pair produced it.
			var AA13 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA13, false); 
			AA13.Name = "AA13"; 
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORNavy"); 
			var AA14 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA14, false); 
			AA14.Name = "AA14"; 
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHNavy,COLORNavy"); 
			var AA15 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 0 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA15, false); 
			AA15.Name = "AA15"; 
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			var AA16 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 0 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA16, false); 
			AA16.Name = "AA16"; 
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			var AA17 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == -1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA17, false); 
			AA17.Name = "AA17"; 
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan"); 
			var AA18 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == -1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA18, false); 
			AA18.Name = "AA18"; 
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan"); 
			var AA19 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA19, false); 
			AA19.Name = "AA19"; 
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan"); 
			var AA20 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA20, false); 
			AA20.Name = "AA20"; 
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan"); 
			var AA21 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 0 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA21, false); 
			AA21.Name = "AA21"; 
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			var AA22 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 0 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA22, false); 
			AA22.Name = "AA22"; 
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			var AA23 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == -1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA23, false); 
			AA23.Name = "AA23"; 
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta"); 
			var AA24 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == -1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA24, false); 
			AA24.Name = "AA24"; 
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta"); 
			var AA25 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA25, false); 
			AA25.Name = "AA25"; 
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta"); 
			var AA26 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA26, false); 
			AA26.Name = "AA26"; 
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta"); 
			var AA27 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 0 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA27, false); 
			AA27.Name = "AA27"; 
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			var AA28 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 0 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA28, false); 
			AA28.Name = "AA28"; 
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			var AA29 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == -1 & Closeup, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA29, false); 
			AA29.Name = "AA29"; 
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
			var AA30 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == -1 & CloseDn, STOCK, double.NaN); 
			this.SETTEXTVISIBLE(AA30, false); 
			AA30.Name = "AA30"; 
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
			// The band lines get the same text-visibility setting already given to each candle
			// series.
			this.SETTEXTVISIBLE(HB, false); 
			this.SETTEXTVISIBLE(HBb, false); 
			this.SETTEXTVISIBLE(CB, false); 
			this.SETTEXTVISIBLE(CBb, false); 
			this.SETTEXTVISIBLE(LB, false); 
			this.SETTEXTVISIBLE(LBb, false); 
			// Every series is returned whatever the mode. Series for inactive modes are NaN on
			// every bar, so they are in the package but draw nothing.
			return new FormulaPackage(new FormulaData[] { HB, CB, LB, HBb, CBb, LBb, Fill1, Fill2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30 }, ""); 
		} 

		/// <summary>
		/// A fixed display name, independent of all three parameters. The description is empty.
		/// </summary>
		public override string LongName { get { return "Price"; } } 
		public override string Description { get { return ""; } } 
	} 
}
