/*
 * Builds a trend gauge from closing prices and returns one signal series. For each of ten lookback
 * windows, from 3 to 30 bars in steps of 3, it counts up closes and down closes and marks the bars
 * where one side outnumbers the other. A window counts as long when its most recent up-majority
 * bar is newer than its most recent down-majority bar. The ten long flags are summed and scaled to
 * a 0–100 Total, which is smoothed and tested for a drop through 50. All of this happens inside
 * Run, which assigns the data provider before it builds any series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]		
		public class HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30_XB50 : FormulaBase
		{
			public HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30_XB50()
			{
			}

			/// <summary>
			/// Each FormulaData is a series, so every expression below yields one value per bar,
			/// not a single number.
			/// </summary>
			public override FormulaPackage Run(IDataProvider DP)
			{
                // Assigned first because C and the helper functions below work from the base
                // class's data provider.
                DataProvider = DP;
                // An up close is a close above the prior close. B5 holds where down closes
                // outnumber up closes over the last 3 bars, and A5 holds in the reverse case.
                // Unchanged closes count toward neither side, and equal counts leave both false.
                // For example, closes of 10, 11, 12 and 11 give two ups and one down, so A5 is
                // true.
                FormulaData B5 = SUM(IF(C>REF(C,1),1,0),3)<SUM(IF(C<REF(C,1),1,0),3);
		                  B5.Name="B5";
		                  FormulaData A5 = SUM(IF(C>REF(C,1),1,0),3)>SUM(IF(C<REF(C,1),1,0),3);
		                  A5.Name="A5";
		                  // A5 and B5 never hold on the same bar. So once both have occurred,
		                  // Long5 and Short5 are opposites: long means the last up-majority bar is
		                  // the more recent one.
		                  FormulaData Long5=BARSSINCE(A5)<BARSSINCE(B5);
		                  Long5.Name="Long5";Long5.SetAttrs("ColorGreen");
		                  FormulaData Short5=BARSSINCE(A5)>BARSSINCE(B5);
		                  Short5.Name="Short5";Short5.SetAttrs("ColorRed");
		                  // Same pattern with a 6-bar window. Each later block adds 3 bars,
		                  // reaching 30 for the 50 suffix, so the suffix is not the window length.
		                  FormulaData B10 = SUM(IF(C>REF(C,1),1,0),6)<SUM(IF(C<REF(C,1),1,0),6);
		                  B10.Name="B10";
		                  FormulaData A10 = SUM(IF(C>REF(C,1),1,0),6)>SUM(IF(C<REF(C,1),1,0),6);
		                  A10.Name="A10";
		                  FormulaData Long10=BARSSINCE(A10)<BARSSINCE(B10);
		                  Long10.Name="Long10";Long10.SetAttrs("ColorGreen");
		                  FormulaData Short10=BARSSINCE(A10)>BARSSINCE(B10);
		                  Short10.Name="Short10";Short10.SetAttrs("ColorRed");
		                  FormulaData B15 = SUM(IF(C>REF(C,1),1,0),9)<SUM(IF(C<REF(C,1),1,0),9);
		                  B15.Name="B15";
		                  FormulaData A15 = SUM(IF(C>REF(C,1),1,0),9)>SUM(IF(C<REF(C,1),1,0),9);
		                  A15.Name="A15";
		                  FormulaData Long15=BARSSINCE(A15)<BARSSINCE(B15);
		                  Long15.Name="Long15";Long15.SetAttrs("ColorGreen");
		                  FormulaData Short15=BARSSINCE(A15)>BARSSINCE(B15);
		                  Short15.Name="Short15";Short15.SetAttrs("ColorRed");
		                  FormulaData B20 = SUM(IF(C>REF(C,1),1,0),12)<SUM(IF(C<REF(C,1),1,0),12);
		                  B20.Name="B20";
		                  FormulaData A20 = SUM(IF(C>REF(C,1),1,0),12)>SUM(IF(C<REF(C,1),1,0),12);
		                  A20.Name="A20";
		                  FormulaData Long20=BARSSINCE(A20)<BARSSINCE(B20);
		                  Long20.Name="Long20";Long20.SetAttrs("ColorGreen");
		                  FormulaData Short20=BARSSINCE(A20)>BARSSINCE(B20);
		                  Short20.Name="Short20";Short20.SetAttrs("ColorRed");
		                  FormulaData B25 = SUM(IF(C>REF(C,1),1,0),15)<SUM(IF(C<REF(C,1),1,0),15);
		                  B25.Name="B25";
		                  FormulaData A25 = SUM(IF(C>REF(C,1),1,0),15)>SUM(IF(C<REF(C,1),1,0),15);
		                  A25.Name="A25";
		                  FormulaData Long25=BARSSINCE(A25)<BARSSINCE(B25);
		                  Long25.Name="Long25";Long25.SetAttrs("ColorGreen");
		                  FormulaData Short25=BARSSINCE(A25)>BARSSINCE(B25);
		                  Short25.Name="Short25";Short25.SetAttrs("ColorRed");
		                  FormulaData B30 = SUM(IF(C>REF(C,1),1,0),18)<SUM(IF(C<REF(C,1),1,0),18);
		                  B30.Name="B30";
		                  FormulaData A30 = SUM(IF(C>REF(C,1),1,0),18)>SUM(IF(C<REF(C,1),1,0),18);
		                  A30.Name="A30";
		                  FormulaData Long30=BARSSINCE(A30)<BARSSINCE(B30);
		                  Long30.Name="Long30";Long30.SetAttrs("ColorGreen");
		                  FormulaData Short30=BARSSINCE(A30)>BARSSINCE(B30);
		                  Short30.Name="Short30";Short30.SetAttrs("ColorRed");
		                  FormulaData B35 = SUM(IF(C>REF(C,1),1,0),21)<SUM(IF(C<REF(C,1),1,0),21);
		                  B35.Name="B35";
		                  FormulaData A35 = SUM(IF(C>REF(C,1),1,0),21)>SUM(IF(C<REF(C,1),1,0),21);
		                  A35.Name="A35";
		                  FormulaData Long35=BARSSINCE(A35)<BARSSINCE(B35);
		                  Long35.Name="Long35";Long35.SetAttrs("ColorGreen");
		                  FormulaData Short35=BARSSINCE(A35)>BARSSINCE(B35);
		                  Short35.Name="Short35";Short35.SetAttrs("ColorRed");
		                  FormulaData B40 = SUM(IF(C>REF(C,1),1,0),24)<SUM(IF(C<REF(C,1),1,0),24);
		                  B40.Name="B40";
		                  FormulaData A40 = SUM(IF(C>REF(C,1),1,0),24)>SUM(IF(C<REF(C,1),1,0),24);
		                  A40.Name="A40";
		                  FormulaData Long40=BARSSINCE(A40)<BARSSINCE(B40);
		                  Long40.Name="Long40";Long40.SetAttrs("ColorGreen");
		                  FormulaData Short40=BARSSINCE(A40)>BARSSINCE(B40);
		                  Short40.Name="Short40";Short40.SetAttrs("ColorRed");
		                  FormulaData B45 = SUM(IF(C>REF(C,1),1,0),27)<SUM(IF(C<REF(C,1),1,0),27);
		                  B45.Name="B45";
		                  FormulaData A45 = SUM(IF(C>REF(C,1),1,0),27)>SUM(IF(C<REF(C,1),1,0),27);
		                  A45.Name="A45";
		                  FormulaData Long45=BARSSINCE(A45)<BARSSINCE(B45);
		                  Long45.Name="Long45";Long45.SetAttrs("ColorGreen");
		                  FormulaData Short45=BARSSINCE(A45)>BARSSINCE(B45);
		                  Short45.Name="Short45";Short45.SetAttrs("ColorRed");
		                  FormulaData B50 = SUM(IF(C>REF(C,1),1,0),30)<SUM(IF(C<REF(C,1),1,0),30);
		                  B50.Name="B50";
		                  FormulaData A50 = SUM(IF(C>REF(C,1),1,0),30)>SUM(IF(C<REF(C,1),1,0),30);
		                  A50.Name="A50";
		                  FormulaData Long50=BARSSINCE(A50)<BARSSINCE(B50);
		                  Long50.Name="Long50";Long50.SetAttrs("ColorGreen");
		                  FormulaData Short50=BARSSINCE(A50)>BARSSINCE(B50);
		                  Short50.Name="Short50";Short50.SetAttrs("ColorRed");
		                  // Each true Long flag adds 1, so the sum runs from 0 to 10 and the
		                  // scaled Total from 0 to 100. For example, six long windows give 60.
		                  FormulaData Total=(Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
		                  Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
		                  // Three-bar moving average of Total.
		                  FormulaData TotalA=MA(Total,3);
		                  TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
		                  // True on the bar where Total passes from above 50 to below it, for
		                  // example 60 followed by 40. At that point the long windows go from a
		                  // majority to a minority.
		                  FormulaData Event=CROSSBELOW(Total,50);
		                  Event.Name="Event";Event.SetAttrs("ColorRed");
		                  
		                  	// Only Event goes into the package, with an empty string as the second
		                  	// argument.
		                  	return new FormulaPackage(new FormulaData[] {Event}, "");
			}
			/// <summary>
			/// Matches the name of the single returned series.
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
