/*
 * Three chart formulas each turn closing prices into a single Event series that marks a change in
 * moving-average direction. Each class's Run stores the supplied data provider, builds named
 * series bar by bar from the close, and returns only the Event series in its package, so every
 * intermediate series stays inside Run. The first class follows one EMA whose period comes from
 * the N parameter. The other two follow ten Hull moving averages with periods 3 to 30 in steps of
 * 3, count how many are in a rising state, and fire when that count crosses a trigger line. No
 * state is shared between the classes.
 */
using System;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
#region HK_Oracle_Bands_PS_EMA_XB0
/// <summary>
/// Tracks whether a single EMA of the close is in a rising or falling state and reports, through
/// Event, the bar where that state changes.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_PS_EMA_XB0 : FormulaBase
{
    /// <summary>
    /// EMA period used by every comparison in Run; nothing in this class assigns it, so its value
    /// arrives through the parameter of the same name registered in the constructor.
    /// </summary>
    public double N;

    public HK_Oracle_Bands_PS_EMA_XB0()
    {
        // Registers N as a Double parameter with the string values shown; Run depends on it
        // because it is the only source of the EMA period.
        AddParam("N","5","2","100","",FormulaParamType.Double);
    }

    /// <summary>
    /// Reports the name Event, which matches the only series Run returns.
    /// </summary>
    public override string LongName {get{return "Event";}}
    public override string Description {get{return "";}}

    public override FormulaPackage Run(DataProvider.IDataProvider DP)
    {
         // Must stay first: C and the series functions below read bars through this provider, so
         // it has to be set before any series is built.
         DataProvider = DP;
         // A is true on bars where the EMA is higher than on the previous bar (REF(...,1)), and B
         // where it is lower; a bar with no change sets neither flag.
         FormulaData A = new FormulaData(EMA(C,N) > REF(EMA(C,N),1)); A.Name = "A";
         FormulaData B = new FormulaData(EMA(C,N) < REF(EMA(C,N),1)); B.Name = "B";
         // Long holds the direction of the most recent change, true when a rise happened more
         // recently than a fall. Example: last rise 2 bars ago and last fall 5 bars ago gives 2 <
         // 5, so Long is true; a flat bar adds one to both counts, so the state carries over
         // unchanged.
         FormulaData Long = new FormulaData(BARSSINCE(A) < BARSSINCE(B)); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
         // D recodes Long as 1 or 0 so it can be compared with the numeric level 0.5.
         FormulaData D = new FormulaData(IF(Long,1,0)); D.Name = "D";
         // D only moves between 0 and 1, so the level 0.5 sits between them and the cross catches
         // each transition in one direction; the argument order decides which, so swapping 0.5 and
         // D reports the opposite change.
         FormulaData Event = new FormulaData(CROSS(0.5,D)); Event.Name = "Event";

         // Only Event is packed, so A, B, Long and D stay internal even though Long has a colour
         // set.
         return new FormulaPackage(new FormulaData[] {Event},"");
    }
}

#endregion


#region HK_Oracle_Bands_PS_Hull_MA_3_Thru_30_XA50
/// <summary>
/// Measures trend agreement across ten Hull moving averages of the close and fires when Total rises
/// above 50, meaning six or more of the ten periods are in a rising state.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_PS_Hull_MA_3_Thru_30_XA50 : FormulaBase
{
    /// <summary>
    /// No parameters are registered; every period is fixed in Run.
    /// </summary>
    public HK_Oracle_Bands_PS_Hull_MA_3_Thru_30_XA50()
    {
     }

    public override string LongName {get{return "Event";}}
    public override string Description {get{return "";}}

    public override FormulaPackage Run(DataProvider.IDataProvider DP)
    {
         DataProvider = DP;
         // Each group of four lines repeats one pattern for a fixed Hull period: a rise flag, a
         // fall flag, and Long and Short states derived from which of the two happened more
         // recently. The groups differ only in period, which runs 3, 6, 9 and so on up to 30.
         FormulaData A5 = new FormulaData(HULLMA(C,3) > REF(HULLMA(C,3),1)); A5.Name = "A5";
         FormulaData B5 = new FormulaData(HULLMA(C,3) < REF(HULLMA(C,3),1)); B5.Name = "B5";
         // Long5 and Short5 are both false when the two bar counts are equal, so a period can be
         // neither long nor short; only the Long series feed Total.
         FormulaData Long5 = new FormulaData(BARSSINCE(A5) < BARSSINCE(B5)); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
         FormulaData Short5 = new FormulaData(BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
         FormulaData A10 = new FormulaData(HULLMA(C,6) > REF(HULLMA(C,6),1)); A10.Name = "A10";
         FormulaData B10 = new FormulaData(HULLMA(C,6) < REF(HULLMA(C,6),1)); B10.Name = "B10";
         FormulaData Long10 = new FormulaData(BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
         FormulaData Short10 = new FormulaData(BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
         FormulaData A15 = new FormulaData(HULLMA(C,9) > REF(HULLMA(C,9),1)); A15.Name = "A15";
         FormulaData B15 = new FormulaData(HULLMA(C,9) < REF(HULLMA(C,9),1)); B15.Name = "B15";
         FormulaData Long15 = new FormulaData(BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
         FormulaData Short15 = new FormulaData(BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
         FormulaData A20 = new FormulaData(HULLMA(C,12) > REF(HULLMA(C,12),1)); A20.Name = "A20";
         FormulaData B20 = new FormulaData(HULLMA(C,12) < REF(HULLMA(C,12),1)); B20.Name = "B20";
         FormulaData Long20 = new FormulaData(BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
         FormulaData Short20 = new FormulaData(BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
         FormulaData A25 = new FormulaData(HULLMA(C,15) > REF(HULLMA(C,15),1)); A25.Name = "A25";
         FormulaData B25 = new FormulaData(HULLMA(C,15) < REF(HULLMA(C,15),1)); B25.Name = "B25";
         FormulaData Long25 = new FormulaData(BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
         FormulaData Short25 = new FormulaData(BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
         FormulaData A30 = new FormulaData(HULLMA(C,18) > REF(HULLMA(C,18),1)); A30.Name = "A30";
         FormulaData B30 = new FormulaData(HULLMA(C,18) < REF(HULLMA(C,18),1)); B30.Name = "B30";
         FormulaData Long30 = new FormulaData(BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
         FormulaData Short30 = new FormulaData(BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
         FormulaData A35 = new FormulaData(HULLMA(C,21) > REF(HULLMA(C,21),1)); A35.Name = "A35";
         FormulaData B35 = new FormulaData(HULLMA(C,21) < REF(HULLMA(C,21),1)); B35.Name = "B35";
         FormulaData Long35 = new FormulaData(BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
         FormulaData Short35 = new FormulaData(BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
         FormulaData A40 = new FormulaData(HULLMA(C,24) > REF(HULLMA(C,24),1)); A40.Name = "A40";
         FormulaData B40 = new FormulaData(HULLMA(C,24) < REF(HULLMA(C,24),1)); B40.Name = "B40";
         FormulaData Long40 = new FormulaData(BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
         FormulaData Short40 = new FormulaData(BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
         FormulaData A45 = new FormulaData(HULLMA(C,27) > REF(HULLMA(C,27),1)); A45.Name = "A45";
         FormulaData B45 = new FormulaData(HULLMA(C,27) < REF(HULLMA(C,27),1)); B45.Name = "B45";
         FormulaData Long45 = new FormulaData(BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
         FormulaData Short45 = new FormulaData(BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
         FormulaData A50 = new FormulaData(HULLMA(C,30) > REF(HULLMA(C,30),1)); A50.Name = "A50";
         FormulaData B50 = new FormulaData(HULLMA(C,30) < REF(HULLMA(C,30),1)); B50.Name = "B50";
         FormulaData Long50 = new FormulaData(BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
         FormulaData Short50 = new FormulaData(BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
         // Total counts the periods whose Long state is true, treating true as 1, and scales the
         // count by 10, so it runs from 0 to 100 in steps of 10. Example: Long true only for
         // periods 3, 6, 9, 12, 15, 18 and 21 gives 7 * 10 = 70.
         FormulaData Total = new FormulaData((Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
         FormulaData TotalA = new FormulaData(MA(Total,3)); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
         // Event fires on the bar where Total moves from at or below 50 to above it, for example
         // from 50 to 60. Because Total moves in steps of 10, reaching exactly 50 (five of ten)
         // does not count as above.
         FormulaData Event = new FormulaData(CROSSABOVE(Total,50)); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

         // As in the other classes, only Event leaves Run.
         return new FormulaPackage(new FormulaData[] {Event},"");
    }
}

#endregion


#region HK_Oracle_Bands_PS_Hull_MA_3_Thru_30_LANDANIX
/// <summary>
/// Builds the same ten-period count as the previous class; only the trigger differs, comparing
/// Total with its own 3-bar moving average instead of a fixed level.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_PS_Hull_MA_3_Thru_30_LANDANIX : FormulaBase
{
    public HK_Oracle_Bands_PS_Hull_MA_3_Thru_30_LANDANIX()
    {
     }

    public override string LongName {get{return "Event";}}
    public override string Description {get{return "";}}

    public override FormulaPackage Run(DataProvider.IDataProvider DP)
    {
         DataProvider = DP;
         // The series up to TotalA are built exactly as in the previous class; each class keeps
         // its own copy, so a change to one copy does not reach the other.
         FormulaData A5 = new FormulaData(HULLMA(C,3) > REF(HULLMA(C,3),1)); A5.Name = "A5";
         FormulaData B5 = new FormulaData(HULLMA(C,3) < REF(HULLMA(C,3),1)); B5.Name = "B5";
         FormulaData Long5 = new FormulaData(BARSSINCE(A5) < BARSSINCE(B5)); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
         FormulaData Short5 = new FormulaData(BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
         FormulaData A10 = new FormulaData(HULLMA(C,6) > REF(HULLMA(C,6),1)); A10.Name = "A10";
         FormulaData B10 = new FormulaData(HULLMA(C,6) < REF(HULLMA(C,6),1)); B10.Name = "B10";
         FormulaData Long10 = new FormulaData(BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
         FormulaData Short10 = new FormulaData(BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
         FormulaData A15 = new FormulaData(HULLMA(C,9) > REF(HULLMA(C,9),1)); A15.Name = "A15";
         FormulaData B15 = new FormulaData(HULLMA(C,9) < REF(HULLMA(C,9),1)); B15.Name = "B15";
         FormulaData Long15 = new FormulaData(BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
         FormulaData Short15 = new FormulaData(BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
         FormulaData A20 = new FormulaData(HULLMA(C,12) > REF(HULLMA(C,12),1)); A20.Name = "A20";
         FormulaData B20 = new FormulaData(HULLMA(C,12) < REF(HULLMA(C,12),1)); B20.Name = "B20";
         FormulaData Long20 = new FormulaData(BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
         FormulaData Short20 = new FormulaData(BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
         FormulaData A25 = new FormulaData(HULLMA(C,15) > REF(HULLMA(C,15),1)); A25.Name = "A25";
         FormulaData B25 = new FormulaData(HULLMA(C,15) < REF(HULLMA(C,15),1)); B25.Name = "B25";
         FormulaData Long25 = new FormulaData(BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
         FormulaData Short25 = new FormulaData(BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
         FormulaData A30 = new FormulaData(HULLMA(C,18) > REF(HULLMA(C,18),1)); A30.Name = "A30";
         FormulaData B30 = new FormulaData(HULLMA(C,18) < REF(HULLMA(C,18),1)); B30.Name = "B30";
         FormulaData Long30 = new FormulaData(BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
         FormulaData Short30 = new FormulaData(BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
         FormulaData A35 = new FormulaData(HULLMA(C,21) > REF(HULLMA(C,21),1)); A35.Name = "A35";
         FormulaData B35 = new FormulaData(HULLMA(C,21) < REF(HULLMA(C,21),1)); B35.Name = "B35";
         FormulaData Long35 = new FormulaData(BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
         FormulaData Short35 = new FormulaData(BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
         FormulaData A40 = new FormulaData(HULLMA(C,24) > REF(HULLMA(C,24),1)); A40.Name = "A40";
         FormulaData B40 = new FormulaData(HULLMA(C,24) < REF(HULLMA(C,24),1)); B40.Name = "B40";
         FormulaData Long40 = new FormulaData(BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
         FormulaData Short40 = new FormulaData(BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
         FormulaData A45 = new FormulaData(HULLMA(C,27) > REF(HULLMA(C,27),1)); A45.Name = "A45";
         FormulaData B45 = new FormulaData(HULLMA(C,27) < REF(HULLMA(C,27),1)); B45.Name = "B45";
         FormulaData Long45 = new FormulaData(BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
         FormulaData Short45 = new FormulaData(BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
         FormulaData A50 = new FormulaData(HULLMA(C,30) > REF(HULLMA(C,30),1)); A50.Name = "A50";
         FormulaData B50 = new FormulaData(HULLMA(C,30) < REF(HULLMA(C,30),1)); B50.Name = "B50";
         FormulaData Long50 = new FormulaData(BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
         FormulaData Short50 = new FormulaData(BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
         FormulaData Total = new FormulaData((Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
         // TotalA averages Total over the last 3 bars and serves as the trigger line here.
         // Example: Total values 40, 50 and 60 give TotalA = 50 on the last bar.
         FormulaData TotalA = new FormulaData(MA(Total,3)); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
         // Event fires when Total moves from at or below TotalA to above it, so it reacts to a
         // rise against recent values rather than to a fixed share of long periods. Example: Total
         // 50, 50, 50, 60 gives TotalA 50 on the third bar, where Total is equal and does not
         // fire, then (50+50+60)/3 ≈ 53.3 on the fourth, where Total 60 is above it and Event
         // fires.
         FormulaData Event = new FormulaData(CROSSABOVE(Total,TotalA)); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

         return new FormulaPackage(new FormulaData[] {Event},"");
    }
}

#endregion

}
