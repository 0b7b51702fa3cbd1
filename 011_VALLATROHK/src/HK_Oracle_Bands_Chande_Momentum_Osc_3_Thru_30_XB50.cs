/*
 * Rebuilds the momentum score from the changes in C and returns a series that compares that score
 * with a constant level rather than with a smoothed copy of itself. inc and dec feed paired SUM
 * windows of 3 to 30 bars, each pair gives a bounded B ratio, each ratio gives a 0/1 A flag, and
 * the ten flags add up to Total.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  /// <summary>
  /// Uses the same ten-window momentum total as the LANDANIX formula but flags bars where the total
  /// falls below 50.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Chande_Momentum_Osc_3_Thru_30_XB50 : FormulaBase
  {
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      	// inc holds the rise of C over REF(C,1) and dec holds the fall, each 0 otherwise, so a bar
      	// with no change adds nothing to either sum.
      	var inc = IF ((C > REF(C,1)), (C - REF(C,1)), 0);
	inc.Name = "inc";
	var dec = IF ((REF(C,1) > C), (REF(C,1) - C), 0);
	dec.Name = "dec";
	// The number in each name does not give the window length: the 5 pair sums 3 bars, and each
	// later pair adds 3 more, ending at 30 bars for the 50 pair.
	var SumInc5 = SUM (inc, 3);
	SumInc5.Name = "sumInc5";
	var SumDec5 = SUM (dec, 3);
	SumDec5.Name = "sumDec5";
	// The zero guard keeps a window with no movement at B = 0; otherwise, for example, 2 up and 6
	// down give (2-6)/(2+6)*100 = -50.
	var B5 = IF ((SumInc5 + SumDec5) == 0, 0, (SumInc5 - SumDec5) / (SumInc5 + SumDec5) * 100);
	B5.Name = "B5";
	var SumInc10 = SUM (inc, 6);
	SumInc10.Name = "sumInc10";
	var SumDec10 = SUM (dec, 6);
	SumDec10.Name = "sumDec10";
	var B10 = IF ((SumInc10 + SumDec10) == 0, 0, (SumInc10 - SumDec10) / (SumInc10 + SumDec10) * 100);
	B10.Name = "B10";
	var SumInc15 = SUM (inc, 9);
	SumInc15.Name = "sumInc15";
	var SumDec15 = SUM (dec, 9);
	SumDec15.Name = "sumDec15";
	var B15 = IF ((SumInc15 + SumDec15) == 0, 0, (SumInc15 - SumDec15) / (SumInc15 + SumDec15) * 100);
	B15.Name = "B15";
	var SumInc20 = SUM (inc, 12);
	SumInc20.Name = "sumInc20";
	var SumDec20 = SUM (dec, 12);
	SumDec20.Name = "sumDec20";
	var B20 = IF ((SumInc20 + SumDec20) == 0, 0, (SumInc20 - SumDec20) / (SumInc20 + SumDec20) * 100);
	B20.Name = "B20";
	var SumInc25 = SUM (inc, 15);
	SumInc25.Name = "sumInc25";
	var SumDec25 = SUM (dec, 15);
	SumDec25.Name = "sumDec25";
	var B25 = IF ((SumInc25 + SumDec25) == 0, 0, (SumInc25 - SumDec25) / (SumInc25 + SumDec25) * 100);
	B25.Name = "B25";
	var SumInc30 = SUM (inc, 18);
	SumInc30.Name = "sumInc30";
	var SumDec30 = SUM (dec, 18);
	SumDec30.Name = "sumDec30";
	var B30 = IF ((SumInc30 + SumDec30) == 0, 0, (SumInc30 - SumDec30) / (SumInc30 + SumDec30) * 100);
	B30.Name = "B30";
	var SumInc35 = SUM (inc, 21);
	SumInc35.Name = "sumInc35";
	var SumDec35 = SUM (dec, 21);
	SumDec35.Name = "sumDec35";
	var B35 = IF ((SumInc35 + SumDec35) == 0, 0, (SumInc35 - SumDec35) / (SumInc35 + SumDec35) * 100);
	B35.Name = "B35";
	var SumInc40 = SUM (inc, 24);
	SumInc40.Name = "sumInc40";
	var SumDec40 = SUM (dec, 24);
	SumDec40.Name = "sumDec40";
	var B40 = IF ((SumInc40 + SumDec40) == 0, 0, (SumInc40 - SumDec40) / (SumInc40 + SumDec40) * 100);
	B40.Name = "B40";
	var SumInc45 = SUM (inc, 27);
	SumInc45.Name = "sumInc45";
	var SumDec45 = SUM (dec, 27);
	SumDec45.Name = "sumDec45";
	var B45 = IF ((SumInc45 + SumDec45) == 0, 0, (SumInc45 - SumDec45) / (SumInc45 + SumDec45) * 100);
	B45.Name = "B45";
	var SumInc50 = SUM (inc, 30);
	SumInc50.Name = "sumInc50";
	var SumDec50 = SUM (dec, 30);
	SumDec50.Name = "sumDec50";
	var B50 = IF ((SumInc50 + SumDec50) == 0, 0, (SumInc50 - SumDec50) / (SumInc50 + SumDec50) * 100);
	B50.Name = "B50";
	// A window scores 1 when its B is 0 or above, so the -50 example scores 0 and a flat window
	// scores 1.
	var A5 = IF (B5 >= 0, 1, 0);
	A5.Name = "A5";
	var A10 = IF (B10 >= 0, 1, 0);
	A10.Name = "A10";
	var A15 = IF (B15 >= 0, 1, 0);
	A15.Name = "A15";
	var A20 = IF (B20 >= 0, 1, 0);
	A20.Name = "A20";
	var A25 = IF (B25 >= 0, 1, 0);
	A25.Name = "A25";
	var A30 = IF (B30 >= 0, 1, 0);
	A30.Name = "A30";
	var A35 = IF (B35 >= 0, 1, 0);
	A35.Name = "A35";
	var A40 = IF (B40 >= 0, 1, 0);
	A40.Name = "A40";
	var A45 = IF (B45 >= 0, 1, 0);
	A45.Name = "A45";
	var A50 = IF (B50 >= 0, 1, 0);
	A50.Name = "A50";
	// Total can only be a multiple of 10 between 0 and 100, so 50 is one of its values and means
	// that exactly five windows are non-negative.
	var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
	Total.Name = "Total";
	Total.SetAttrs("Width2,ColorBlack");
	var TotalA = MA (Total, 3);
	TotalA.Name = "TotalA";
	TotalA.SetAttrs("Width2,ColorRed");
	// Event reads Total against the fixed 50 only; for example, six non-negative windows (60)
	// followed by four (40) take Total from above 50 to below it.
	var Event = CROSSBELOW (Total, 50);
	Event.Name = "Event";
	Event.SetAttrs("ColorRed");
        // Only Event is passed back in the package, with an empty second argument.
        return new FormulaPackage(Event, "");
    }
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
  }
}
