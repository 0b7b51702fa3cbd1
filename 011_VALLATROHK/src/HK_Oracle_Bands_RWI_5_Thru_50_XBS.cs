/*
 * Produces a signal that fires when a 0-100 score falls below its own 3-bar MA. Run hands the data
 * provider to FormulaBase and builds ten RWI_H/RWI_L pairs with second arguments from 5 to 50. It
 * scores each pair 1 where RWI_H >= RWI_L and sums and scales the scores by 10. It then returns
 * only CROSSBELOW of that score against its MA. The series arguments match the 5-to-50
 * crossing-below-50 formula; only the crossing target differs.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RWI_5_Thru_50_XBS : FormulaBase
	{
		 /// <summary>
		 /// No setup is needed; the work is done in Run.
		 /// </summary>
		 public HK_Oracle_Bands_RWI_5_Thru_50_XBS() : base()
		{

         
		}
		public override FormulaPackage Run(IDataProvider DP)
		{

		      // Set before the first series call, because all the inherited calls that follow work
		      // through this provider.
		      DataProvider = DP; 

            #region Source
// The first argument is about half the second in every pair, for example 3 with 5 and 25 with 50.
FormulaData RWIH5 = RWI_H(3, 5);
RWIH5.Name = "RWIH5";
RWIH5.SetAttrs("colorblue");

FormulaData RWIL5 = RWI_L(3, 5);
RWIL5.Name = "RWIL5";
RWIL5.SetAttrs("colorred");

FormulaData RWIH10 = RWI_H(5, 10);
RWIH10.Name = "RWIH10";
RWIH10.SetAttrs("colorblue");

FormulaData RWIL10 = RWI_L(5, 10);
RWIL10.Name = "RWIL10";
RWIL10.SetAttrs("colorred");

FormulaData RWIH15 = RWI_H(8, 15);
RWIH15.Name = "RWIH15";
RWIH15.SetAttrs("colorblue");

FormulaData RWIL15 = RWI_L(8, 15);
RWIL15.Name = "RWIL15";
RWIL15.SetAttrs("colorred");

FormulaData RWIH20 = RWI_H(10, 20);
RWIH20.Name = "RWIH20";
RWIH20.SetAttrs("colorblue");

FormulaData RWIL20 = RWI_L(10, 20);
RWIL20.Name = "RWIL20";
RWIL20.SetAttrs("colorred");

FormulaData RWIH25 = RWI_H(13, 25);
RWIH25.Name = "RWIH25";
RWIH25.SetAttrs("colorblue");

FormulaData RWIL25 = RWI_L(13, 25);
RWIL25.Name = "RWIL25";
RWIL25.SetAttrs("colorred");

FormulaData RWIH30 = RWI_H(15, 30);
RWIH30.Name = "RWIH30";
RWIH30.SetAttrs("colorblue");

FormulaData RWIL30 = RWI_L(15, 30);
RWIL30.Name = "RWIL30";
RWIL30.SetAttrs("colorred");

FormulaData RWIH35 = RWI_H(17, 35);
RWIH35.Name = "RWIH35";
RWIH35.SetAttrs("colorblue");

FormulaData RWIL35 = RWI_L(17, 35);
RWIL35.Name = "RWIL35";
RWIL35.SetAttrs("colorred");

FormulaData RWIH40 = RWI_H(20, 40);
RWIH40.Name = "RWIH40";
RWIH40.SetAttrs("colorblue");

FormulaData RWIL40 = RWI_L(20, 40);
RWIL40.Name = "RWIL40";
RWIL40.SetAttrs("colorred");

FormulaData RWIH45 = RWI_H(22, 45);
RWIH45.Name = "RWIH45";
RWIH45.SetAttrs("colorblue");

FormulaData RWIL45 = RWI_L(22, 45);
RWIL45.Name = "RWIL45";
RWIL45.SetAttrs("colorred");

FormulaData RWIH50 = RWI_H(25, 50);
RWIH50.Name = "RWIH50";
RWIH50.SetAttrs("colorblue");

FormulaData RWIL50 = RWI_L(25, 50);
RWIL50.Name = "RWIL50";
RWIL50.SetAttrs("colorred");

// Equality counts as a hit because the comparison is >=.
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

// Ten 0/1 terms times 10 give 0 to 100 in steps of 10; for example, 4 hits give 40.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

// Feeds the crossing below; with a simple average, Totals of 70, 70 and 40 give 50.
FormulaData TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");


// Continuing that example, Total moves from 70 (equal to the prior average) to 40, which is under
// the new average of 50, so this bar crosses below.
FormulaData Event = CROSSBELOW(Total, TotalA);
Event.Name = "Event";
Event.SetAttrs("ColorRed");

		// Event is the only series handed back; the rest serve only to build it.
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
