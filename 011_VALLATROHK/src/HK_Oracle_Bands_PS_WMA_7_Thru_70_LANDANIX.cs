/*
 * Turns ten weighted moving averages of C, with periods 7, 14, 21 and so on up to 70, into one
 * Event series. For each period, a bar counts as long when the average's latest rise is more
 * recent than its latest fall. The long flags are summed into a 0 to 100 score, which is smoothed
 * over three bars. Event marks where the score crosses above that smoothed line.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_WMA_7_Thru_70_LANDANIX:JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_PS_WMA_7_Thru_70_LANDANIX()
		{
		}
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// C, WMA, REF and the other series helpers are called only after this line, so the
			// assignment has to stay first; each Run call binds them to the provider it receives.
			base.DataProvider = DP;	
			// The numeric suffix on these names is not the period: the suffixes step by 5 while
			// the WMA lengths step by 7, so A5 tests the 7-bar average against its own value one
			// bar back.
			FormulaData A5 = WMA(C,7)>REF(WMA(C,7),1);
			A5.Name = "A5";
			// B5 is the strict opposite, so a bar where the average is unchanged sets neither A5
			// nor B5.
			FormulaData B5 = WMA(C,7)<REF(WMA(C,7),1);
			B5.Name = "B5";
			// Example: a rise 2 bars ago and a fall 5 bars ago gives 2 < 5, so Long5 is true on
			// this bar.
			FormulaData Long5 = BARSSINCE(A5)<BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			// When both counts are equal, Long5 and Short5 are both false.
			FormulaData Short5 = BARSSINCE(A5)>BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// The same block repeats for lengths 14 through 70, and only the WMA length changes.
			FormulaData A10 = WMA(C,14)>REF(WMA(C,14),1);
			A10.Name = "A10";
			FormulaData B10 = WMA(C,14)<REF(WMA(C,14),1);
			B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10)<BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10)>BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			FormulaData A15 = WMA(C,21)>REF(WMA(C,21),1);
			A15.Name = "A15";
			FormulaData B15 = WMA(C,21)<REF(WMA(C,21),1);
			B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15)<BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15)>BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			FormulaData A20 = WMA(C,28)>REF(WMA(C,28),1);
			A20.Name = "A20";
			FormulaData B20 = WMA(C,28)<REF(WMA(C,28),1);
			B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20)<BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20)>BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			FormulaData A25 = WMA(C,35)>REF(WMA(C,35),1);
			A25.Name = "A25";
			FormulaData B25 = WMA(C,35)<REF(WMA(C,35),1);
			B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25)<BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25)>BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			FormulaData A30 = WMA(C,42)>REF(WMA(C,42),1);
			A30.Name = "A30";
			FormulaData B30 = WMA(C,42)<REF(WMA(C,42),1);
			B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30)<BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30)>BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			FormulaData A35 = WMA(C,49)>REF(WMA(C,49),1);
			A35.Name = "A35";
			FormulaData B35 = WMA(C,49)<REF(WMA(C,49),1);
			B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35)<BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35)>BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			FormulaData A40 = WMA(C,56)>REF(WMA(C,56),1);
			A40.Name = "A40";
			FormulaData B40 = WMA(C,56)<REF(WMA(C,56),1);
			B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40)<BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40)>BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			FormulaData A45 = WMA(C,63)>REF(WMA(C,63),1);
			A45.Name = "A45";
			FormulaData B45 = WMA(C,63)<REF(WMA(C,63),1);
			B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45)<BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45)>BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			FormulaData A50 = WMA(C,70)>REF(WMA(C,70),1);
			A50.Name = "A50";
			FormulaData B50 = WMA(C,70)<REF(WMA(C,70),1);
			B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50)<BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50)>BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// If each true flag counts as 1, the sum runs from 0 to 10, and multiplying by 10
			// gives 0 to 100; seven long periods give 70. The Short flags take no part in the
			// score.
			FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Scores of 40, 60 and 80 on the last three bars give a TotalA of 60.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// This compares the score with its own three-bar average, not with a fixed level.
			FormulaData Event = CROSSABOVE(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			// Only Event goes into the package, so none of the other named and coloured series are
			// output.
			return new FormulaPackage(new[]{Event},"");
		}
		/// <summary>
		/// This property returns the same text as the returned series name.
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
}
