/*
 * Produces a signal that fires when a 0-100 score rises above its own 3-bar MA. Run gives
 * FormulaBase the data provider and builds ten RWI_H/RWI_L pairs whose second argument runs from 6
 * to 60. Each pair scores 1 where RWI_H >= RWI_L, and the ten scores are summed and multiplied by
 * 10. Only CROSSABOVE of that score against its MA is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RWI_6_Thru_60_LANDANIX : FormulaBase
	{
		 /// <summary>
		 /// Nothing to initialise; Run does all the work.
		 /// </summary>
		 public HK_Oracle_Bands_RWI_6_Thru_60_LANDANIX() : base()
		{

         
		}
		public override FormulaPackage Run(IDataProvider DP)
		{

		      // Must come first so that the inherited series calls below read from DP.
		      DataProvider = DP; 

            #region Source
// The variable suffixes keep the 5-to-50 naming, but the arguments here run 6 to 60. The first
// argument is exactly half the second, for example 3 with 6 and 30 with 60.
FormulaData RWIH5 = RWI_H(3, 6);
RWIH5.Name = "RWIH5";
RWIH5.SetAttrs("colorblue");

FormulaData RWIL5 = RWI_L(3, 6);
RWIL5.Name = "RWIL5";
RWIL5.SetAttrs("colorred");

FormulaData RWIH10 = RWI_H(6, 12);
RWIH10.Name = "RWIH10";
RWIH10.SetAttrs("colorblue");

FormulaData RWIL10 = RWI_L(6, 12);
RWIL10.Name = "RWIL10";
RWIL10.SetAttrs("colorred");

FormulaData RWIH15 = RWI_H(9, 18);
RWIH15.Name = "RWIH15";
RWIH15.SetAttrs("colorblue");

FormulaData RWIL15 = RWI_L(9, 18);
RWIL15.Name = "RWIL15";
RWIL15.SetAttrs("colorred");

FormulaData RWIH20 = RWI_H(12, 24);
RWIH20.Name = "RWIH20";
RWIH20.SetAttrs("colorblue");

FormulaData RWIL20 = RWI_L(12, 24);
RWIL20.Name = "RWIL20";
RWIL20.SetAttrs("colorred");

FormulaData RWIH25 = RWI_H(15, 30);
RWIH25.Name = "RWIH25";
RWIH25.SetAttrs("colorblue");

FormulaData RWIL25 = RWI_L(15, 30);
RWIL25.Name = "RWIL25";
RWIL25.SetAttrs("colorred");

FormulaData RWIH30 = RWI_H(18, 36);
RWIH30.Name = "RWIH30";
RWIH30.SetAttrs("colorblue");

FormulaData RWIL30 = RWI_L(18, 36);
RWIL30.Name = "RWIL30";
RWIL30.SetAttrs("colorred");

FormulaData RWIH35 = RWI_H(21, 42);
RWIH35.Name = "RWIH35";
RWIH35.SetAttrs("colorblue");

FormulaData RWIL35 = RWI_L(21, 42);
RWIL35.Name = "RWIL35";
RWIL35.SetAttrs("colorred");

FormulaData RWIH40 = RWI_H(24, 48);
RWIH40.Name = "RWIH40";
RWIH40.SetAttrs("colorblue");

FormulaData RWIL40 = RWI_L(24, 48);
RWIL40.Name = "RWIL40";
RWIL40.SetAttrs("colorred");

FormulaData RWIH45 = RWI_H(27, 54);
RWIH45.Name = "RWIH45";
RWIH45.SetAttrs("colorblue");

FormulaData RWIL45 = RWI_L(27, 54);
RWIL45.Name = "RWIL45";
RWIL45.SetAttrs("colorred");

FormulaData RWIH50 = RWI_H(30, 60);
RWIH50.Name = "RWIH50";
RWIH50.SetAttrs("colorblue");

FormulaData RWIL50 = RWI_L(30, 60);
RWIL50.Name = "RWIL50";
RWIL50.SetAttrs("colorred");

// Ties between the two series score 1 because the test is >=.
FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0);
A5.Name = "A5";
FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0);
A10.Name = "A10";
FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0);
A15.Name = "A15";
FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0);
A20.Name = "A20";
FormulaData A25 = IF(RWIH25 >= RWIL25, 1, 0);
A25.Name = "A25";
FormulaData A30 = IF(RWIH30 >= RWIL30, 1, 0);
A30.Name = "A30";
FormulaData A35 = IF(RWIH35 >= RWIL35, 1, 0);
A35.Name = "A35";
FormulaData A40 = IF(RWIH40 >= RWIL40, 1, 0);
A40.Name = "A40";
FormulaData A45 = IF(RWIH45 >= RWIL45, 1, 0);
A45.Name = "A45";
FormulaData A50 = IF(RWIH50 >= RWIL50, 1, 0);
A50.Name = "A50";

// The range is 0 to 100 in steps of 10; for example, 7 of the 10 pairs passing gives 70.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

// With a simple average, Totals of 30, 30 and 60 give 40, the line the next step compares against.
FormulaData TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");


// In that example, Total rises from 30 (equal to the prior average) to 60, above the new average
// of 40, so the bar counts as a crossing above.
FormulaData Event = CROSSABOVE(Total, TotalA);
Event.Name = "Event";
Event.SetAttrs("ColorGreen");

		// Only Event leaves Run; the names and colours set on other series stay internal.
		return new FormulaPackage(new FormulaData[] { Event }, "");
            #endregion
		}

		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{

			get { return "";}
		}
	  
	}
}
