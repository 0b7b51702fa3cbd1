/*
 * Marks bars where the latest band signal switches from an upside close to a downside close. A
 * tests the close against the N-bar lowest low plus 2×ATR(10), and B tests it against the N-bar
 * highest high minus 2×ATR(10); Event is the only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Close_Breakout_XB0 : FormulaBase
    {
		public double N;

		public HK_Oracle_Bands_Close_Breakout_XB0()
        {
			AddParam("N", "5", 			"5", "100", "");
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			FormulaData A= new FormulaData(FormulaType.TimeSeries);

						 A=(C) > (LLV(L,N) + 2 * ATR(10));
						 A.Name="A";

			FormulaData B= new FormulaData(FormulaType.TimeSeries);

						 B=(C) < (HHV(H,N) - 2 * ATR(10));
						 B.Name="B";

			FormulaData AB= new FormulaData(FormulaType.TimeSeries);

						 // BARSSINCE counts bars back to the last true value, so a smaller count
						 // means that test fired more recently; e.g. A 2 bars back and B 7 bars
						 // back gives AB = 1.
						 AB=IF(((BARSSINCE(A)) < (BARSSINCE(B))),1,0);
						 AB.Name="AB";
						 AB.SetAttrs("Colorstick");

			FormulaData Event= new FormulaData(FormulaType.TimeSeries);

						 // 0.5 crossing above AB happens on the bar where AB drops from 1 to 0,
						 // that is, when B becomes the more recent break.
						 Event=CROSS(.5,AB);
						 Event.Name="Event";

			return new FormulaPackage(new [] {Event}, "");
        }

        public override string LongName{get{return "Event";}}
        public override string Description{get{return "";}}
    }
}
