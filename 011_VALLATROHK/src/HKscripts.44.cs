/*
 * Scores each bar by how four moving averages of the bar's average price are ordered. It then
 * combines that score, or in the third class a 65-bar close trend filter, with volume-confirmed
 * breakout signals to shade long and short regions on a chart. Each of the three formula classes
 * computes everything inside its own Run from the data provider it assigns first, and they share
 * no state. The Long and Short rank classes differ only in which condition the Event series is
 * taken from. The third class replaces the rank score with the trend filter and returns the long
 * and short series instead of an event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
/// <summary>
/// Rank formula whose Event marks bars where the long condition switches on; the period fields
/// carry the same names as the parameters registered in the constructor, and Run passes them to MA.
/// </summary>
[UserCategory("HK")]
public class HK_PS_Pattern_Trading_System_4_w_4MA_Rank_Long : FormulaBase
{	public double N1, N2,N3,N4;
	/// <summary>
	/// The first values given, 5, 20, 60 and 120, rise from N1 to N4, so with them SMA1 is the
	/// shortest average and SMA4 the longest.
	/// </summary>
	public HK_PS_Pattern_Trading_System_4_w_4MA_Rank_Long()
	{	AddParam("N1", "5","2","200","", FormulaParamType.Integer);
		AddParam("N2", "20","4","250","", FormulaParamType.Integer);
		AddParam("N3", "60","8","300","", FormulaParamType.Integer);
		AddParam("N4", "120","16","350","", FormulaParamType.Integer);
	}
	public override FormulaPackage Run(IDataProvider DP)
	{	this.DataProvider = DP;
        // Typical price per bar is the mean of open, high, low and close; for O=10, H=12, L=9,
        // C=11 it is 10.5.
        FormulaData PRICE = (O+H+L+C)/4;     PRICE.Name = "Price";
		FormulaData SMA1 = MA(PRICE,N1);       SMA1.Name = "SMA1";
	    FormulaData SMA2 = MA(PRICE,N2);       SMA2.Name = "SMA2";
		FormulaData SMA3 = MA(PRICE,N3);       SMA3.Name = "SMA3";
		FormulaData SMA4 = MA(PRICE,N4);       SMA4.Name = "SMA4";
		// Every scoring test uses strict greater-than over a full ordering of the four averages,
		// so at most one test holds on a bar, and any tie between two averages leaves all of them
		// at zero.
		FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);              P5.Name="P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);           Con4A.Name="Con4A";
		FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);           Con4B.Name="Con4B";
		FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);           Con4C.Name="Con4C";
		// The Con terms of one score are mutually exclusive, so P4 is either 4 or 0 and never a
		// multiple; the same holds for P2, P1, M4, M2 and M1.
		FormulaData P4 = Con4A+Con4B+Con4C;                                        P4.Name="P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);              P3.Name="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);           Con2A.Name="Con2A";
		FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);           Con2B.Name="Con2B";
		FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);           Con2C.Name="Con2C";
		FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);           Con2D.Name="Con2D";
		FormulaData P2  = Con2A+Con2B+Con2C+Con2D;                                 P2.Name="P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);           Con1A.Name="Con1A";
		FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);           Con1B.Name="Con1B";
		FormulaData P1 = Con1A+Con1B;                                              P1.Name="P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");	
		// Each negative score mirrors a positive one: reversing the ordering in a positive test
		// gives the negative test of equal size, so M5 is P5 read backwards and the M4 orderings
		// reverse the P4 ones.
		FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -5,0);            M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);           ConM4A.Name="ConM4A";
		FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);           ConM4B.Name="ConM4B";
		FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4,0);           ConM4C.Name="ConM4C";
		FormulaData M4 = ConM4A+ConM4B+ConM4C;                                     M4.Name="M4"; M4.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3,0);            M3.Name="M3"; M3.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2,0);           ConM2A.Name="ConM2A";
		FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2,0);           ConM2B.Name="ConM2B";
		FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2,0);           ConM2C.Name="ConM2C";
		FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2,0);           ConM2D.Name="ConM2D";
		FormulaData M2  = ConM2A+ConM2B+ConM2C+ConM2D;                             M2.Name="M2"; M2.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1,0);           ConM1A.Name="ConM1A";
		FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1,0);           ConM1B.Name="ConM1B";
		FormulaData M1 = ConM1A+ConM1B;                                            M1.Name="M1"; M1.SetAttrs("Width2,PointDot,ColorRed");	
		// Total lies between -5 and 5. For SMA1>SMA2>SMA4>SMA3 only Con4A fires, and Total is 4.
		// The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no test and give 0.
		FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;                         Total.Name="Total"; Total.SetAttrs("ColorBlack");	
		// a flags a close above the high of two bars earlier on volume above 1.75 times its 20-bar
		// average; b is the same test for a close below the low of two bars earlier.
		FormulaData a = C>REF(H,2) & V>1.75*MA(V,20);                              a.Name="a";
		FormulaData b = C<REF(L,2) & V>1.75*MA(V,20);                              b.Name="b";
        // long1 holds when the most recent a is nearer than the most recent b and the rank is
        // positive. short1 needs the opposite breakout and a negative rank, so neither holds while
        // Total is 0.
        FormulaData long1 = BARSSINCE(a)<BARSSINCE(b)& Total>0;                    long1.Name="Long"; long1.SetAttrs("ColorGreen");
        FormulaData short1 = BARSSINCE(a)>BARSSINCE(b)& Total<0;                   short1.Name="Short";short1.SetAttrs("ColorRed");
        // Shades the area between zero and long1 on bars where long1 is set; sell does the same
        // for short1.
        FormulaData buy=FILLRGN((long1>0),0,long1);                                buy.SetAttrs("Brush#50008000");
        FormulaData sell=FILLRGN((short1>0),0,short1);                             sell.SetAttrs("Brush#50800000");
        // long1 is a 0 or 1 series, so crossing 0.5 picks the bar where it changes from 0 to 1.
        FormulaData Event = CROSS(long1,0.5);                                      Event.Name="Event";
		// The output holds the two shaded regions and Event, in that order; the rank and condition
		// series are built only to feed them.
		return new FormulaPackage(new FormulaData[]{buy, sell, Event}, "");
	}
	/// <summary>
	/// LongName returns the same text as the Event series name.
	/// </summary>
	public override string LongName { get { return "Event"; } }
	public override string Description { get { return ""; } }
}

/// <summary>
/// Same parameters, rank and breakout logic as the long class; only the Event series differs.
/// </summary>
[UserCategory("HK")]
public class HK_PS_Pattern_Trading_System_4_w_4MA_Rank_Short : FormulaBase
{	public double N1, N2,N3,N4;
	public HK_PS_Pattern_Trading_System_4_w_4MA_Rank_Short()
	{	AddParam("N1", "5","2","200","", FormulaParamType.Integer);
		AddParam("N2", "20","4","250","", FormulaParamType.Integer);
		AddParam("N3", "60","8","300","", FormulaParamType.Integer);
		AddParam("N4", "120","16","350","", FormulaParamType.Integer);
	}
	/// <summary>
	/// Repeats the long class step for step until the Event line.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{	this.DataProvider = DP;
        FormulaData PRICE = (O+H+L+C)/4;     PRICE.Name = "Price";
		FormulaData SMA1 = MA(PRICE,N1);       SMA1.Name = "SMA1";
	    FormulaData SMA2 = MA(PRICE,N2);       SMA2.Name = "SMA2";
		FormulaData SMA3 = MA(PRICE,N3);       SMA3.Name = "SMA3";
		FormulaData SMA4 = MA(PRICE,N4);       SMA4.Name = "SMA4";
		FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);              P5.Name="P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);           Con4A.Name="Con4A";
		FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);           Con4B.Name="Con4B";
		FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);           Con4C.Name="Con4C";
		FormulaData P4 = Con4A+Con4B+Con4C;                                        P4.Name="P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);              P3.Name="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);           Con2A.Name="Con2A";
		FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);           Con2B.Name="Con2B";
		FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);           Con2C.Name="Con2C";
		FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);           Con2D.Name="Con2D";
		FormulaData P2  = Con2A+Con2B+Con2C+Con2D;                                 P2.Name="P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);           Con1A.Name="Con1A";
		FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);           Con1B.Name="Con1B";
		FormulaData P1 = Con1A+Con1B;                                              P1.Name="P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");	
		FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -5,0);            M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);           ConM4A.Name="ConM4A";
		FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);           ConM4B.Name="ConM4B";
		FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4,0);           ConM4C.Name="ConM4C";
		FormulaData M4 = ConM4A+ConM4B+ConM4C;                                     M4.Name="M4"; M4.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3,0);            M3.Name="M3"; M3.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2,0);           ConM2A.Name="ConM2A";
		FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2,0);           ConM2B.Name="ConM2B";
		FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2,0);           ConM2C.Name="ConM2C";
		FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2,0);           ConM2D.Name="ConM2D";
		FormulaData M2  = ConM2A+ConM2B+ConM2C+ConM2D;                             M2.Name="M2"; M2.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1,0);           ConM1A.Name="ConM1A";
		FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1,0);           ConM1B.Name="ConM1B";
		FormulaData M1 = ConM1A+ConM1B;                                            M1.Name="M1"; M1.SetAttrs("Width2,PointDot,ColorRed");	
		FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;                         Total.Name="Total"; Total.SetAttrs("ColorBlack");	
		FormulaData a = C>REF(H,2) & V>1.75*MA(V,20);                              a.Name="a";
		FormulaData b = C<REF(L,2) & V>1.75*MA(V,20);                              b.Name="b";
        FormulaData long1 = BARSSINCE(a)<BARSSINCE(b)& Total>0;                    long1.Name="Long"; long1.SetAttrs("ColorGreen");
        FormulaData short1 = BARSSINCE(a)>BARSSINCE(b)& Total<0;                   short1.Name="Short";short1.SetAttrs("ColorRed");
        FormulaData buy=FILLRGN((long1>0),0,long1);                                buy.SetAttrs("Brush#50008000");
        FormulaData sell=FILLRGN((short1>0),0,short1);                             sell.SetAttrs("Brush#50800000");
        // Event fires on the bar where short1 turns from 0 to 1, which is the only change from the
        // long class.
        FormulaData Event = CROSS(short1,0.5);                                     Event.Name="Event";
		return new FormulaPackage(new FormulaData[]{buy, sell, Event}, "");
	}
	public override string LongName { get { return "Event"; } }
	public override string Description { get { return ""; } }
}

/// <summary>
/// Trend-filter variant with no parameters: the breakout logic is the same, but TD replaces the
/// four-average rank.
/// </summary>
[UserCategory("HK")]
public class HK_PS_Pattern_Trading_System_4_w_65CC : FormulaBase
{	public HK_PS_Pattern_Trading_System_4_w_65CC(){}
	public override FormulaPackage Run(IDataProvider DP)
	{	this.DataProvider = DP;
		// SUM over 5 bars of a true/false test exceeds 4 only when all five were true. TD is
		// therefore -1 after five closes under the 65-bar average of closes, 1 after five closes
		// above it, and 0 otherwise; the below test is checked first.
		FormulaData TD = IF(SUM(C < MA(C,65),5)>4,-1,IF(SUM(C > MA(C,65),5)>4,1,0)); TD.Name="TD";TD.SetAttrs("colorstick");
		FormulaData a = C>REF(H,2) & V>1.75*MA(V,20);                              a.Name="a";
		FormulaData b = C<REF(L,2) & V>1.75*MA(V,20);                              b.Name="b";
        // As in the rank classes, long1 also needs a positive filter, so a mixed run of five bars,
        // with TD at 0, blocks both long1 and short1.
        FormulaData long1 = BARSSINCE(a)<BARSSINCE(b)& TD>0;                       long1.Name="Long"; long1.SetAttrs("ColorGreen");
        FormulaData short1 = BARSSINCE(a)>BARSSINCE(b)& TD<0;                      short1.Name="Short";short1.SetAttrs("ColorRed");
        FormulaData buy=FILLRGN((long1>0),0,long1);                                buy.SetAttrs("Brush#50008000");
        FormulaData sell=FILLRGN((short1>0),0,short1);                             sell.SetAttrs("Brush#50800000");
		// Returns the long and short series themselves ahead of the shaded regions, with no event
		// series.
		return new FormulaPackage(new FormulaData[]{long1, short1, buy, sell}, "");
	}
	/// <summary>
	/// LongName here is System, not Event as in the rank classes.
	/// </summary>
	public override string LongName { get { return "System"; } }
	public override string Description { get { return ""; } }
}
} // End of Program
