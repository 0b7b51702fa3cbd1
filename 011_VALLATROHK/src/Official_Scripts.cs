/*
 * Five chart formulas derive bar-by-bar Long and Short states from two parts: a trend state, and a
 * ratio built from CCI whose crossings with its 9-bar EMA decide direction. The first two classes
 * take the trend state from a 65-bar moving-average count, the other three from a score over 50-
 * and 200-bar averages. Each Run assigns DataProvider first, then builds each series from earlier
 * ones in order. The four classes named "Event" return both shaded fills plus a one-bar alert; the
 * "System" class returns Long and Short themselves with the fills.
 */
using System.ComponentModel;
using System.Drawing;
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
        [JalveVel.Edge.UserCategoryAttribute("HK")]
		public class HK_PS_CCI_MA_Crossover_w_65CC_Long : FormulaBase
		{

			
			/// <summary>
			/// Run never reads this field; N reaches the calculation only by name, inside the
			/// formula text given to FML.
			/// </summary>
			public double N ;

			public HK_PS_CCI_MA_Crossover_w_65CC_Long()
			{
				// Registers N as an integer parameter with the values 34, 3 and 100; the formula
				// text in Run refers to it by that name.
				AddParam("N", "34", "3", "100", "", FormulaParamType.Integer);
			}

	
			 public override FormulaPackage Run(IDataProvider DP)
			{
						// Must come first, because C, MA, FML and the other series calls below
						// read from this provider.
						DataProvider = DP;
						// The count of the last 5 bars with close below the 65-bar average must
						// exceed 4, so all 5 bars are needed for -1, and likewise all 5 above for
						// 1. Example: 4 of 5 closes above gives a count of 4, so TD is 0. A close
						// equal to the average counts toward neither side.
						FormulaData TD = IF(SUM(C <MA(C, 65),5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
						TD.Name = "TD";
						TD.SetAttrs("colorstick");

						// Evaluates the CCI formula text against the same provider and keeps its
						// CCI line.
						FormulaData A1 = FML(DP,"CCI(N)[CCI]");
						A1.Name = "A1";

						// The 13-bar sum of CCI is divided by the 13-bar sum of its 200-bar range
						// (highest minus lowest). Example: CCI summing to 650 over 13 bars, with a
						// range of 400 on each bar, gives 650 / 5200 = 0.125. The sign follows the
						// CCI sum, since the range is never negative. If CCI has been flat across
						// the window, every range is zero and so is the divisor.
						FormulaData Ratio = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13);
						Ratio.Name = "var1";

						// Marks the bar where Ratio moves from below its 9-bar EMA to above it;
						// the next series marks the reverse move.
						FormulaData CrossUp = CROSS(Ratio, EMA(Ratio, 9));
						CrossUp.Name = "a";

						FormulaData CrossDown = CROSS(EMA(Ratio, 9), Ratio);
						CrossDown.Name = "b";

						// Long needs the latest crossing to be upward and the trend state to be
						// positive. Example: an up-cross 3 bars ago and a down-cross 10 bars ago
						// give 3 < 10; with TD at 1, Long is 1.
						FormulaData Long = BARSSINCE(CrossUp) < BARSSINCE(CrossDown) & TD > 0;
						Long.Name = "Long";
						Long.SetAttrs("ColorGreen");

						// Mirror of Long: the latest crossing is downward and the trend state is
						// negative.
						FormulaData Short = BARSSINCE(CrossUp) > BARSSINCE(CrossDown) & TD < 0;
						Short.Name = "Short";
						Short.SetAttrs("ColorRed");

						// Shades between zero and Long only on bars where Long is set.
						FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
						LongFill.SetAttrs("Brush#50008000");
						FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
						ShortFill.SetAttrs("Brush#50800000");

				        // Long only takes 0 or 1, so it passes 0.5 exactly on the bar where it
				        // turns on. Example: Long 0,0,1,1 gives an alert only on the third bar.
				        FormulaData Alert = CROSS(Long, 0.5);
                        Alert.Name = "Event";

						// Long, Short and TD are not in the package; only the two fills and the
						// alert are.
						return new FormulaPackage(new FormulaData[] { LongFill, ShortFill, Alert }, "");
                }
				


				
				/// <summary>
				/// The three other classes in this group also return this name; only the TADP
				/// system class differs.
				/// </summary>
				public override string LongName
				{
					get
					{
						return "Event";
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
		/// Same calculation as the previous class; only the alert differs, following Short instead
		/// of Long.
		/// </summary>
		[JalveVel.Edge.UserCategoryAttribute("HK")]
		public class HK_PS_CCI_MA_Crossover_w_65CC_Short : FormulaBase
		{

			
			public double N ;

			public HK_PS_CCI_MA_Crossover_w_65CC_Short()
			{
				AddParam("N", "34", "3", "100", "", FormulaParamType.Integer);
			}

	
			 public override FormulaPackage Run(IDataProvider DP)
			{
						DataProvider = DP;
						FormulaData TD = IF(SUM(C <MA(C, 65),5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
						TD.Name = "TD";
						TD.SetAttrs("colorstick");

						FormulaData A1 = FML(DP,"CCI(N)[CCI]");
						A1.Name = "A1";

						FormulaData Ratio = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13);
						Ratio.Name = "var1";

						FormulaData CrossUp = CROSS(Ratio, EMA(Ratio, 9));
						CrossUp.Name = "a";

						FormulaData CrossDown = CROSS(EMA(Ratio, 9), Ratio);
						CrossDown.Name = "b";

						FormulaData Long = BARSSINCE(CrossUp) < BARSSINCE(CrossDown) & TD > 0;
						Long.Name = "Long";
						Long.SetAttrs("ColorGreen");

						FormulaData Short = BARSSINCE(CrossUp) > BARSSINCE(CrossDown) & TD < 0;
						Short.Name = "Short";
						Short.SetAttrs("ColorRed");

						FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
						LongFill.SetAttrs("Brush#50008000");
						FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
						ShortFill.SetAttrs("Brush#50800000");

				        // Fires on the bar where Short turns from 0 to 1.
				        FormulaData Alert = CROSS(Short, 0.5);
                        Alert.Name = "Event";

						return new FormulaPackage(new FormulaData[] { LongFill, ShortFill, Alert }, "");
                }
				


				
				public override string LongName
				{
					get
					{
						return "Event";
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
		/// Keeps the CCI ratio and crossing logic but replaces the 65-bar trend state with a score
		/// from 50- and 200-bar averages.
		/// </summary>
		[JalveVel.Edge.UserCategoryAttribute("HK")]
		public class HK_PS_CCI_MA_Crossover_w_TADP : FormulaBase
		{

			
			public double N ;

			public HK_PS_CCI_MA_Crossover_w_TADP()
			{
				AddParam("N", "34", "3", "100", "", FormulaParamType.Integer);
			}

	
			 public override FormulaPackage Run(IDataProvider DP)
			{
						DataProvider = DP;
						FormulaData ML1 = MA(CLOSE, 50);
						ML1.Name = "ML1";

						FormulaData ML2 = MA(CLOSE, 200);
						ML2.Name = "ML2";

						// Each of the six conditions below is one strict ordering of ML1, ML2 and
						// close. Close above ML2 while ML1 < ML2 already implies close above ML1,
						// so at most one of them holds on a bar.
						FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
						RecP.Name = "RecP";
						RecP.SetAttrs("ColorLightGreen");

						FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
						WarnP.Name = "WarnP";
						WarnP.SetAttrs("ColorOrange");

						FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
						AcumP.Name = "AcumP";
						AcumP.SetAttrs("ColorGreen");

						FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
						DispP.Name = "DispP";
						DispP.SetAttrs("ColorRed");

						FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
						BullP.Name = "BullP";
						BullP.SetAttrs("ColorDarkGreen");

						FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
						BearP.Name = "BearP";
						BearP.SetAttrs("ColorDarkRed");

						// At most one term is nonzero, so TD lies in -3..3. It is 0 when close
						// equals either average or the averages are equal. Example: ML1 100, ML2
						// 110, close 105 sets only RecP, giving TD 1.
						FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
						TD.Name = "TD";

						FormulaData A1 = FML(DP,"CCI(N)[CCI]");
						A1.Name = "A1";

						FormulaData Ratio = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13);
						Ratio.Name = "var1";

						FormulaData CrossUp = CROSS(Ratio, EMA(Ratio, 9));
						CrossUp.Name = "a";

						FormulaData CrossDown = CROSS(EMA(Ratio, 9), Ratio);
						CrossDown.Name = "b";

						// TD > 0 covers RecP, AcumP and BullP, the states where close is above
						// ML1.
						FormulaData Long = BARSSINCE(CrossUp) < BARSSINCE(CrossDown) & TD > 0;
						Long.Name = "Long";
						Long.SetAttrs("ColorGreen");

						// TD < 0 covers WarnP, DispP and BearP, the states where close is below
						// ML1.
						FormulaData Short = BARSSINCE(CrossUp) > BARSSINCE(CrossDown) & TD < 0;
						Short.Name = "Short";
						Short.SetAttrs("ColorRed");

						FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
						LongFill.SetAttrs("Brush#50008000");
						FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
						ShortFill.SetAttrs("Brush#50800000");

						// Returns Long and Short with their fills and no alert series.
						return new FormulaPackage(new FormulaData[] { Long, Short, LongFill, ShortFill }, "");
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
		/// Same trend score and signals as the system class, with an alert when Long turns on.
		/// </summary>
		[JalveVel.Edge.UserCategoryAttribute("HK")]
		public class HK_PS_CCI_MA_Crossover_w_TADP_Long : FormulaBase
		{

			
			public double N ;

			public HK_PS_CCI_MA_Crossover_w_TADP_Long()
			{
				AddParam("N", "34", "3", "100", "", FormulaParamType.Integer);
			}

	
			 public override FormulaPackage Run(IDataProvider DP)
			{
						DataProvider = DP;
						FormulaData ML1 = MA(CLOSE, 50);
						ML1.Name = "ML1";

						FormulaData ML2 = MA(CLOSE, 200);
						ML2.Name = "ML2";

						FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
						RecP.Name = "RecP";
						RecP.SetAttrs("ColorLightGreen");

						FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
						WarnP.Name = "WarnP";
						WarnP.SetAttrs("ColorOrange");

						FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
						AcumP.Name = "AcumP";
						AcumP.SetAttrs("ColorGreen");

						FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
						DispP.Name = "DispP";
						DispP.SetAttrs("ColorRed");

						FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
						BullP.Name = "BullP";
						BullP.SetAttrs("ColorDarkGreen");

						FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
						BearP.Name = "BearP";
						BearP.SetAttrs("ColorDarkRed");

						FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
						TD.Name = "TD";

						FormulaData A1 = FML(DP,"CCI(N)[CCI]");
						A1.Name = "A1";

						FormulaData Ratio = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13);
						Ratio.Name = "var1";

						FormulaData CrossUp = CROSS(Ratio, EMA(Ratio, 9));
						CrossUp.Name = "a";

						FormulaData CrossDown = CROSS(EMA(Ratio, 9), Ratio);
						CrossDown.Name = "b";

						FormulaData Long = BARSSINCE(CrossUp) < BARSSINCE(CrossDown) & TD > 0;
						Long.Name = "Long";
						Long.SetAttrs("ColorGreen");

						FormulaData Short = BARSSINCE(CrossUp) > BARSSINCE(CrossDown) & TD < 0;
						Short.Name = "Short";
						Short.SetAttrs("ColorRed");

						FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
						LongFill.SetAttrs("Brush#50008000");
						FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
						ShortFill.SetAttrs("Brush#50800000");

				        // Passes 0.5 only on the bar where Long goes from 0 to 1.
				        FormulaData Alert = CROSS(Long, 0.5);
                        Alert.Name = "Event";

						return new FormulaPackage(new FormulaData[] { LongFill, ShortFill, Alert }, "");
                }
				


				
				public override string LongName
				{
					get
					{
						return "Event";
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
		/// Same as the TADP Long class, except that the alert follows Short.
		/// </summary>
		[JalveVel.Edge.UserCategoryAttribute("HK")]
		public class HK_PS_CCI_MA_Crossover_w_TADP_Short : FormulaBase
		{

			
			public double N ;

			public HK_PS_CCI_MA_Crossover_w_TADP_Short()
			{
				AddParam("N", "34", "3", "100", "", FormulaParamType.Integer);
			}

	
			 public override FormulaPackage Run(IDataProvider DP)
			{
						DataProvider = DP;
						FormulaData ML1 = MA(CLOSE, 50);
						ML1.Name = "ML1";

						FormulaData ML2 = MA(CLOSE, 200);
						ML2.Name = "ML2";

						FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
						RecP.Name = "RecP";
						RecP.SetAttrs("ColorLightGreen");

						FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
						WarnP.Name = "WarnP";
						WarnP.SetAttrs("ColorOrange");

						FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
						AcumP.Name = "AcumP";
						AcumP.SetAttrs("ColorGreen");

						FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
						DispP.Name = "DispP";
						DispP.SetAttrs("ColorRed");

						FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
						BullP.Name = "BullP";
						BullP.SetAttrs("ColorDarkGreen");

						FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
						BearP.Name = "BearP";
						BearP.SetAttrs("ColorDarkRed");

						FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
						TD.Name = "TD";

						FormulaData A1 = FML(DP,"CCI(N)[CCI]");
						A1.Name = "A1";

						FormulaData Ratio = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13);
						Ratio.Name = "var1";

						FormulaData CrossUp = CROSS(Ratio, EMA(Ratio, 9));
						CrossUp.Name = "a";

						FormulaData CrossDown = CROSS(EMA(Ratio, 9), Ratio);
						CrossDown.Name = "b";

						FormulaData Long = BARSSINCE(CrossUp) < BARSSINCE(CrossDown) & TD > 0;
						Long.Name = "Long";
						Long.SetAttrs("ColorGreen");

						FormulaData Short = BARSSINCE(CrossUp) > BARSSINCE(CrossDown) & TD < 0;
						Short.Name = "Short";
						Short.SetAttrs("ColorRed");

						FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
						LongFill.SetAttrs("Brush#50008000");
						FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
						ShortFill.SetAttrs("Brush#50800000");

				        // Passes 0.5 only on the bar where Short goes from 0 to 1.
				        FormulaData Alert = CROSS(Short, 0.5);
                        Alert.Name = "Event";

						return new FormulaPackage(new FormulaData[] { LongFill, ShortFill, Alert }, "");
                }
				


				
				public override string LongName
				{
					get
					{
						return "Event";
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
