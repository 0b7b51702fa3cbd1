/*
 * Builds one event series from closing prices. Ten percentage oscillators are each compared with
 * their own smoothed line, and the ten 0/1 results are summed into a 0–100 score. The event is
 * CROSSABOVE of that score against the fixed level 50, not against a moving line. DataProvider is
 * assigned before any series is built, and only the event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PPO_v2_4_Thru_40_XA50 : FormulaBase
  {
	public HK_Oracle_Bands_PPO_v2_4_Thru_40_XA50()
	  : base()
	{
	}

  public override FormulaPackage Run(IDataProvider DP)
  {
    DataProvider = DP;
	
    // Each oscillator is the gap between a faster and a slower EMA of CLOSE, taken as a percentage
    // of the slower one. For example, with EMA(CLOSE, 2) at 99 and EMA(CLOSE, 4) at 100, PPO5 =
    // (99 - 100) / 100 * 100 = -1. Later pairs step their periods by 4 (4/8 … 36/40), and each
    // signal line M uses the slower period of its pair.
    var PPO5 = (EMA(CLOSE, 2) - EMA(CLOSE, 4)) / EMA(CLOSE, 4) * 100;
    PPO5.Name = "PPO5";
    var M5 = EMA(PPO5, 4);
    M5.Name = "M5";

    var PPO10 = (EMA(CLOSE, 4) - EMA(CLOSE, 8)) / EMA(CLOSE, 8) * 100;
    PPO10.Name = "PPO10";
    var M10 = EMA(PPO10, 8);
    M10.Name = "M10";

    var PPO15 = (EMA(CLOSE, 8) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100;
    PPO15.Name = "PPO15";
    var M15 = EMA(PPO15, 12);
    M15.Name = "M15";

    var PPO20 = (EMA(CLOSE, 12) - EMA(CLOSE, 16)) / EMA(CLOSE, 16) * 100;
    PPO20.Name = "PPO20";
    var M20 = EMA(PPO20, 16);
    M20.Name = "M20";

    var PPO25 = (EMA(CLOSE, 16) - EMA(CLOSE, 20)) / EMA(CLOSE, 20) * 100;
    PPO25.Name = "PPO25";
    var M25 = EMA(PPO25, 20);
    M25.Name = "M25";

    var PPO30 = (EMA(CLOSE, 20) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100;
    PPO30.Name = "PPO30";
    var M30 = EMA(PPO30, 24);
    M30.Name = "M30";

    var PPO35 = (EMA(CLOSE, 24) - EMA(CLOSE, 28)) / EMA(CLOSE, 28) * 100;
    PPO35.Name = "PPO35";
    var M35 = EMA(PPO35, 28);
    M35.Name = "M35";

    var PPO40 = (EMA(CLOSE, 28) - EMA(CLOSE, 32)) / EMA(CLOSE, 32) * 100;
    PPO40.Name = "PPO40";
    var M40 = EMA(PPO40, 32);
    M40.Name = "M40";

    var PPO45 = (EMA(CLOSE, 32) - EMA(CLOSE, 36)) / EMA(CLOSE, 36) * 100;
    PPO45.Name = "PPO45";
    var M45 = EMA(PPO45, 36);
    M45.Name = "M45";

    var PPO50 = (EMA(CLOSE, 36) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100;
    PPO50.Name = "PPO50";
    var M50 = EMA(PPO50, 40);
    M50.Name = "M50";

    // A flag is 1 when the oscillator is at or above its signal line, so a tie counts as 1, and 0
    // otherwise.
    var A5 = IF((PPO5 >= M5), 1, 0.0);
    A5.Name = "A5";

    var A10 = IF((PPO10 >= M10), 1, 0.0);
    A10.Name = "A10";

    var A15 = IF((PPO15 >= M15), 1, 0.0);
    A15.Name = "A15";

    var A20 = IF((PPO20 >= M20), 1, 0.0);
    A20.Name = "A20";

    var A25 = IF((PPO25 >= M25), 1, 0.0);
    A25.Name = "A25";

    var A30 = IF((PPO30 >= M30), 1, 0.0);
    A30.Name = "A30";

    var A35 = IF((PPO35 >= M35), 1, 0.0);
    A35.Name = "A35";

    var A40 = IF((PPO40 >= M40), 1, 0.0);
    A40.Name = "A40";

    var A45 = IF((PPO45 >= M45), 1, 0.0);
    A45.Name = "A45";

    var A50 = IF((PPO50 >= M50), 1, 0.0);
    A50.Name = "A50";

    // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10, so the level 50 used below
    // matches exactly five flags at 1.
    var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
    Total.Name = "Total";
    Total.SetAttrs("Width2,ColorBlack");

    var TotalA = MA(Total, 3);
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width2,ColorRed");

    // The crossing is tested against the constant 50 rather than against TotalA.
    var Event = CROSSABOVE(Total, 50);
     Event.Name = "Event";
	 Event.SetAttrs("ColorGreen");

    // Only Event goes into the package; the other named series exist here just to feed it.
    return new FormulaPackage(new[] { Event }, "");
  }
  public override string LongName
  {
    get { return "Event"; }
  }

  public override string Description
  {
    get { return ""; }
  }
	




	  #region ID
	/* FormulaID
	{939D180B-1860-420C-B1B0-7A1B51C1D150}
	*/
	#endregion

  }
}
