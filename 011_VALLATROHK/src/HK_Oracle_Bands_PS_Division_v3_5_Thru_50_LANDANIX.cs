/*
 * Builds one output series that fires when a vote across ten lookback lengths crosses above its
 * own 3-bar MA. The same block runs for each length from 5 to 50 in steps of 5: SLOPELR of C is
 * divided by C, tested both ways against its 15-bar MA, and the BARSSINCE counts of the two tests
 * decide a Long flag. The ten flags are summed and scaled into Total, TotalA smooths it, and only
 * the CROSSABOVE of the two leaves Run.
 */
namespace VALLATRO.HK;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

[UserCategory("HK")]
public class HK_Oracle_Bands_PS_Division_v3_5_Thru_50_LANDANIX : FormulaBase
{
	public HK_Oracle_Bands_PS_Division_v3_5_Thru_50_LANDANIX(){
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		// Assigned first, before base.C and this.C are read by the blocks below.
		this.DataProvider = DP;
		// The blocks for other lengths differ only in this SLOPELR length; the MA length of 15 is
		// the same in every block.
		var Var5 = SLOPELR(base.C, 5) / this.C;Var5.Name = "Var5";
		// Both tests are strict, so on a bar where Var5 equals its 15-bar MA neither A5 nor B5
		// holds.
		var A5 = Var5 > MA(Var5, 15);A5.Name = "A5"; 
		var B5 = Var5 < MA(Var5, 15);B5.Name = "B5";
		// Long5 holds where BARSSINCE(A5) is the smaller count; when the two counts are equal
		// neither Long5 nor Short5 holds, so that bar adds nothing to Total.
		var Long5 = BARSSINCE(A5) < BARSSINCE(B5);Long5.Name = "Long5";Long5.SetAttrs("ColorGreen");
		var Short5 = BARSSINCE(A5) > BARSSINCE(B5);Short5.Name = "Short5";Short5.SetAttrs("ColorRed");
 
		var Var10 = SLOPELR(base.C, 10)/ this.C;Var10.Name = "Var10";
		var A10 = Var10 > MA(Var10, 15);A10.Name = "A10"; 
		var B10 = Var10 < MA(Var10, 15);B10.Name = "B10";
		var Long10 = BARSSINCE(A10) < BARSSINCE(B10);Long10.Name = "Long10";Long10.SetAttrs("ColorGreen");
		var Short10 = BARSSINCE(A10) > BARSSINCE(B10);Short10.Name = "Short10";Short10.SetAttrs("ColorRed");
 
		var Var15 = SLOPELR(base.C, 15)/ this.C;Var15.Name = "Var15";
		var A15 = Var15 > MA(Var15, 15);A15.Name = "A15"; 
		var B15 = Var15 < MA(Var15, 15);B15.Name = "B15";
		var Long15 = BARSSINCE(A15) < BARSSINCE(B15);Long15.Name = "Long15";Long15.SetAttrs("ColorGreen");
		var Short15 = BARSSINCE(A15) > BARSSINCE(B15);Short15.Name = "Short15";Short15.SetAttrs("ColorRed");
 
		var Var20 = SLOPELR(base.C, 20)/ this.C;Var20.Name = "Var20";
		var A20 = Var20 > MA(Var20, 15);A20.Name = "A20"; 
		var B20 = Var20 < MA(Var20, 15);B20.Name = "B20";
		var Long20 = BARSSINCE(A20) < BARSSINCE(B20);Long20.Name = "Long20";Long20.SetAttrs("ColorGreen");
		var Short20 = BARSSINCE(A20) > BARSSINCE(B20);Short20.Name = "Short20";Short20.SetAttrs("ColorRed");
 
		var Var25 = SLOPELR(base.C, 25)/ this.C;Var25.Name = "Var25";
		var A25 = Var25 > MA(Var25, 15);A25.Name = "A25"; 
		var B25 = Var25 < MA(Var25, 15);B25.Name = "B25";
		var Long25 = BARSSINCE(A25) < BARSSINCE(B25);Long25.Name = "Long25";Long25.SetAttrs("ColorGreen");
		var Short25 = BARSSINCE(A25) > BARSSINCE(B25);Short25.Name = "Short25";Short25.SetAttrs("ColorRed");
 
		var Var30 = SLOPELR(base.C, 30)/ this.C;Var30.Name = "Var30";
		var A30 = Var30 > MA(Var30, 15);A30.Name = "A30"; 
		var B30 = Var30 < MA(Var30, 15);B30.Name = "B30";
		var Long30 = BARSSINCE(A30) < BARSSINCE(B30);Long30.Name = "Long30";Long30.SetAttrs("ColorGreen");
		var Short30 = BARSSINCE(A30) > BARSSINCE(B30);Short30.Name = "Short30";Short30.SetAttrs("ColorRed");
 
		var Var35 = SLOPELR(base.C, 35)/ this.C;Var35.Name = "Var35";
		var A35 = Var35 > MA(Var35, 15);A35.Name = "A35"; 
		var B35 = Var35 < MA(Var35, 15);B35.Name = "B35";
		var Long35 = BARSSINCE(A35) < BARSSINCE(B35);Long35.Name = "Long35";Long35.SetAttrs("ColorGreen");
		var Short35 = BARSSINCE(A35) > BARSSINCE(B35);Short35.Name = "Short35";Short35.SetAttrs("ColorRed");
 
		var Var40 = SLOPELR(base.C, 40)/ this.C;Var40.Name = "Var40";
		var A40 = Var40 > MA(Var40, 15);A40.Name = "A40"; 
		var B40 = Var40 < MA(Var40, 15);B40.Name = "B40";
		var Long40 = BARSSINCE(A40) < BARSSINCE(B40);Long40.Name = "Long40";Long40.SetAttrs("ColorGreen");
		var Short40 = BARSSINCE(A40) > BARSSINCE(B40);Short40.Name = "Short40";Short40.SetAttrs("ColorRed");
 
		var Var45 = SLOPELR(base.C, 45)/ this.C;Var45.Name = "Var45";
		var A45 = Var45 > MA(Var45, 15);A45.Name = "A45"; 
		var B45 = Var45 < MA(Var45, 15);B45.Name = "B45";
		var Long45 = BARSSINCE(A45) < BARSSINCE(B45);Long45.Name = "Long45";Long45.SetAttrs("ColorGreen");
		var Short45 = BARSSINCE(A45) > BARSSINCE(B45);Short45.Name = "Short45";Short45.SetAttrs("ColorRed");
 
		var Var50 = SLOPELR(base.C, 50)/ this.C;Var50.Name = "Var50";
		var A50 = Var50 > MA(Var50, 15);A50.Name = "A50"; 
		var B50 = Var50 < MA(Var50, 15);B50.Name = "B50";
		var Long50 = BARSSINCE(A50) < BARSSINCE(B50);Long50.Name = "Long50";Long50.SetAttrs("ColorGreen");
		var Short50 = BARSSINCE(A50) > BARSSINCE(B50);Short50.Name = "Short50";Short50.SetAttrs("ColorRed");
 
		// With flags of 1 or 0, Total spans 0 to 100 in steps of 10, so seven long lengths out of
		// ten give 70.
		var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)* 10;Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
		// With a plain mean, Totals of 40, 60 and 80 on three bars give a TotalA of 60.
		var TotalA= MA(Total,3);TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

		// Total is tested against its own smoothed copy rather than a fixed level, so a rise from
		// 40 to 70 after a TotalA near 50 can fire while Total is still below its earlier peak.
		var Event = CROSSABOVE(Total,TotalA);Event.Name = "Event";Event.SetAttrs("ColorGreen");

		// Total, TotalA and the per-length series are named and attributed but stay inside this
		// run; Event is the only series returned.
		return new FormulaPackage(new FormulaData[] { Event }, "");
	}

	public override string LongName
	{
		// Matches the name given to the returned Event series.
		get { return "Event"; }
	}

	public override string Description
	{
		get { return ""; }
	}
}
