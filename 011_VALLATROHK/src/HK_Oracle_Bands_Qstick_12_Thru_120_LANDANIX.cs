/*
 * Scores how many of ten moving averages of C - O are at or above zero, on a 0 to 100 scale, and
 * returns one series marking bars where that score crosses above its own 3-bar average. Run builds
 * every series in one pass over the data provider it receives. Only the cross series is packaged
 * and returned. A ladder of eleven evenly spaced levels from 100 down to 0 is also computed from
 * fixed constants, with line attributes set on each.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using DATA = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_12_Thru_120_LANDANIX : FormulaBase
    {
          public override FormulaPackage Run(IDataProvider DP)
          {     DataProvider = DP;
DATA width = 11; width.Name="width";
DATA lowest = 0; lowest.Name="lowest";
DATA highest = 110; highest.Name="highest";
// (110 - 0) / 11 gives a step of exactly 10, so band1 is 100, band2 is 90, and so on down to
// band11 at 0.
DATA bandWidth = (highest  - lowest) / width; bandWidth.Name="BandWidth";
DATA band1 = highest - bandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
DATA band2 = band1 - bandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
DATA band3 = band2 - bandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
DATA band4 = band3 - bandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
DATA band5 = band4 - bandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
DATA band6 = band5 - bandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
DATA band7 = band6 - bandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
DATA band8 = band7 - bandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
DATA band9 = band8 - bandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
DATA band10 = band9 - bandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
DATA band11 = band10 - bandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
// Periods run from 12 to 120 in steps of 12. Each flag is 1 when its average is zero or above, so
// an average of exactly zero counts as 1.
DATA a5 = IF((MA((C - O ), 12) >= 0), 1, 0); a5.Name="A5";
DATA a10 = IF((MA((C - O ), 24) >= 0), 1, 0); a10.Name="A10";
DATA a15 = IF((MA((C - O ), 36) >= 0), 1, 0); a15.Name="A15";
DATA a20 = IF((MA((C - O ), 48) >= 0), 1, 0); a20.Name="A20";
DATA a25 = IF((MA((C - O ), 60) >= 0), 1, 0); a25.Name="A25";
DATA a30 = IF((MA((C - O ), 72) >= 0), 1, 0); a30.Name="A30";
DATA a35 = IF((MA((C - O ), 84) >= 0), 1, 0); a35.Name="A35";
DATA a40 = IF((MA((C - O ), 96) >= 0), 1, 0); a40.Name="A40";
DATA a45 = IF((MA((C - O ), 108) >= 0), 1, 0); a45.Name="A45";
DATA a50 = IF((MA((C - O ), 120) >= 0), 1, 0); a50.Name="A50";
// Ten flags times 10 keep Total between 0 and 100 in steps of 10. For example, seven averages at
// or above zero give 70.
DATA total = ((a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10); total.Name="Total"; total.SetAttrs("Width2,ColorBlack");
DATA totalA = MA( total , 3 ); totalA.Name="TotalA"; totalA.SetAttrs("Width2,ColorRed");
// The signal compares Total with its own smoothed copy rather than with a fixed level.
DATA crossEvent = CROSSABOVE(total, totalA); crossEvent.Name="Event"; crossEvent.SetAttrs("Width2,ColorGreen");

		// The package holds only the cross series and an empty second argument.
		return new FormulaPackage(new DATA[] {crossEvent}, "");
		
		
	  }
	  
	   /// <summary>
	   /// Returns the same text as the name given to the output series.
	   /// </summary>
	   public override string LongName
    {
        get { return "Event"; }
    }
	
    public override string Description
    {
        get { return ""; }
    }
	
	  
	   
    }
}
