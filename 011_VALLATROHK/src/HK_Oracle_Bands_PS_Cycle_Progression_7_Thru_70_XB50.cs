/*
 * Builds a close-to-close breadth score: for ten lookback windows from 7 to 70 bars in steps of 7,
 * it compares how many bars closed up against how many closed down, and turns each comparison into
 * a long flag. The flags are added into a score from 0 to 100. The package that Run returns
 * carries only the signal for the bar where that score drops below 50.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using Enum = System.Enum;
using Math = System.Math;
using String = System.String;
using DoubleVal = System.Double;
using IntVal = System.Int32;
using BoolVal = System.Boolean;
using Object = System.Object;
using IFormulaData = JalveVel.Edge.Scripting.FormulaData;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace VALLATRO.HK
{
	[UserCategory("HK")]

	public class HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70_XB50()
		{}
		
		/// <summary>
		/// Builds every series afresh from DP on each call, and keeps no state between calls apart
		/// from the stored provider.
		/// </summary>
		override public FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any expression is built, because every series below starts from the
			// close series C.
			DataProvider = DP;
					// True where down closes outnumber up closes over the last 7 bars; a close
					// equal to the previous one counts in neither sum. For example, 2 ups, 4 downs
					// and 1 flat make B5 true and A5 false, while a 3-to-3 split leaves both
					// false.
					IFormulaData B5 = SUM(IF(C>REF(C, 1d), 1d, 0d), 7d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 7d);
			B5.Name = "B5";
			IFormulaData A5 = SUM(IF(C>REF(C, 1d), 1d, 0d), 7d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 7d);
			A5.Name = "A5";
			// Long5 holds when the up-majority bar is more recent than the down-majority bar. A5
			// and B5 cannot both hold on one bar, so Long5 and Short5 are both false only when the
			// two BARSSINCE counts are equal.
			IFormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			IFormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// The same block repeats for longer windows, and the name suffix is not the window
			// length: B10 uses 14 bars, B30 uses 42 and B50 uses 70.
			IFormulaData B10 = SUM(IF(C>REF(C, 1d), 1d, 0d), 14d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 14d);
			B10.Name = "B10";
			IFormulaData A10 = SUM(IF(C>REF(C, 1d), 1d, 0d), 14d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 14d);
			A10.Name = "A10";
			IFormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			IFormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			IFormulaData B15 = SUM(IF(C>REF(C, 1d), 1d, 0d), 21d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 21d);
			B15.Name = "B15";
			IFormulaData A15 = SUM(IF(C>REF(C, 1d), 1d, 0d), 21d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 21d);
			A15.Name = "A15";
			IFormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			IFormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			IFormulaData B20 = SUM(IF(C>REF(C, 1d), 1d, 0d), 28d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 28d);
			B20.Name = "B20";
			IFormulaData A20 = SUM(IF(C>REF(C, 1d), 1d, 0d), 28d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 28d);
			A20.Name = "A20";
			IFormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			IFormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			IFormulaData B25 = SUM(IF(C>REF(C, 1d), 1d, 0d), 35d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 35d);
			B25.Name = "B25";
			IFormulaData A25 = SUM(IF(C>REF(C, 1d), 1d, 0d), 35d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 35d);
			A25.Name = "A25";
			IFormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			IFormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			IFormulaData B30 = SUM(IF(C>REF(C, 1d), 1d, 0d), 42d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 42d);
			B30.Name = "B30";
			IFormulaData A30 = SUM(IF(C>REF(C, 1d), 1d, 0d), 42d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 42d);
			A30.Name = "A30";
			IFormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			IFormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			IFormulaData B35 = SUM(IF(C>REF(C, 1d), 1d, 0d), 49d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 49d);
			B35.Name = "B35";
			IFormulaData A35 = SUM(IF(C>REF(C, 1d), 1d, 0d), 49d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 49d);
			A35.Name = "A35";
			IFormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			IFormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			IFormulaData B40 = SUM(IF(C>REF(C, 1d), 1d, 0d), 56d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 56d);
			B40.Name = "B40";
			IFormulaData A40 = SUM(IF(C>REF(C, 1d), 1d, 0d), 56d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 56d);
			A40.Name = "A40";
			IFormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			IFormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			IFormulaData B45 = SUM(IF(C>REF(C, 1d), 1d, 0d), 63d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 63d);
			B45.Name = "B45";
			IFormulaData A45 = SUM(IF(C>REF(C, 1d), 1d, 0d), 63d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 63d);
			A45.Name = "A45";
			IFormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			IFormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			IFormulaData B50 = SUM(IF(C>REF(C, 1d), 1d, 0d), 70d) < SUM(IF(C<REF(C, 1d), 1d, 0d), 70d);
			B50.Name = "B50";
			IFormulaData A50 = SUM(IF(C>REF(C, 1d), 1d, 0d), 70d) > SUM(IF(C<REF(C, 1d), 1d, 0d), 70d);
			A50.Name = "A50";
			IFormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			IFormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// Each Long flag adds 0 or 1, so Total counts how many of the ten windows are long and
			// scales that count by 10. For example, six long windows give 60, and all ten give
			// 100.
			IFormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10d;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total, drawn as a thick red line.
			IFormulaData TotalA = MA(Total, 3d);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Fires on the bar where Total moves from above 50 to below it. For example, 60 on one
			// bar and 40 on the next means the number of long windows fell from six to four.
			IFormulaData Event = CROSSBELOW(Total, 50d);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			// Only Event goes into the returned package, so it is the only series a caller
			// receives from Run.
			return new FormulaPackage(new IFormulaData[]{Event}, "");
		}
			
		/// <summary>
		/// The display name matches Event, the single series that Run returns.
		/// </summary>
		override public string LongName
		{
			get { return "Event"; }
		}
		
		override public string Description
		{
			get { return ""; }
		}
	}
}
