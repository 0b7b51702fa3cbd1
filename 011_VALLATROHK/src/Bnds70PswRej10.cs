/*
 * Two indicator formulas build the same ten-strand vote from the series C and differ only in the
 * event they return. For each of ten periods, 7 to 70 in steps of 7, SLOPELR over C is divided by
 * C and compared with its own 3-bar MA. The BARSSINCE counts of the above and below conditions are
 * then compared to give one Long flag per strand. The ten Long flags are summed and multiplied by
 * 10 into Total. The first class returns CROSSBELOW of Total against the fixed level 50, the
 * second CROSSBELOW of Total against TotalA, its 3-bar MA, and each returns only that Event series
 * in its FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK 
{
    /// <summary>
    /// Both classes carry the "HK" category, and the ten strands are written out in full in each,
    /// so a change to any strand must be made in both to keep their Total series equal.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_7_Thru_70_XB50: FormulaBase 
    {
    
            public HK_Oracle_Bands_PS_Division_v4_7_Thru_70_XB50() 
            {        
            }
            /// <summary>
            /// LongName returns the same text as the Name given to the single series that Run
            /// returns.
            /// </summary>
            public override string LongName 
            {
                get { return "Event"; }
             }
             public override string Description 
             {
                 get { return ""; }
             }    

	    public override FormulaPackage Run(IDataProvider DP) 
	    {
                // The series calls below take no provider argument, so the inherited DataProvider
                // is set before any of them runs.
                DataProvider = DP;


		    // The number in each variable name is not the period: suffix 5 uses 7 bars, 10 uses
		    // 14, and so on up to 50 using 70, so the period is the suffix times 7/5. Dividing by
		    // C expresses the slope relative to C itself rather than in absolute units.
		    FormulaData Var5 = SLOPELR(C,7) / C; Var5.Name="Var5";
		    // A5 and B5 use strict comparisons, so on a bar where Var5 equals its 3-bar MA both
		    // are false.
		    FormulaData A5 = Var5 > MA(Var5, 3); A5.Name="A5";
		    FormulaData B5 = Var5 < MA(Var5, 3); B5.Name="B5";
		    // Long5 and Short5 are opposite only when the two BARSSINCE counts differ; when the
		    // counts are equal, both comparisons are false and neither flag is set.
		    FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
		    FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name= "Short5"; Short5.SetAttrs("ColorRed");

		    // Each later block repeats the Var5 pattern with only the SLOPELR period changed, 14
		    // here, while the MA length stays 3 in every strand.
		    FormulaData Var10 = SLOPELR(C,14) / C; Var10.Name = "Var10";
		    FormulaData A10 = Var10 > MA(Var10, 3); A10.Name="A10";
		    FormulaData B10 = Var10 < MA(Var10, 3); B10.Name="B10";
		    FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
		    FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name= "Short10"; Short10.SetAttrs("ColorRed");

		    FormulaData Var15 = SLOPELR(C,21) / C; Var15.Name = "Var15";
		    FormulaData A15 = Var15 > MA(Var15, 3); A15.Name="A15";
		    FormulaData B15 = Var15 < MA(Var15, 3); B15.Name="B15";
		    FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
		    FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name= "Short15"; Short15.SetAttrs("ColorRed");

		    FormulaData Var20 = SLOPELR(C,28) / C; Var20.Name = "Var20";
		    FormulaData A20 = Var20 > MA(Var20, 3); A20.Name="A20";
		    FormulaData B20 = Var20 < MA(Var20, 3); B20.Name="B20";
		    FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
		    FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name= "Short20"; Short20.SetAttrs("ColorRed");

		    FormulaData Var25 = SLOPELR(C,35) / C; Var25.Name = "Var25";
		    FormulaData A25 = Var25 > MA(Var25, 3); A25.Name="A25";
		    FormulaData B25 = Var25 < MA(Var25, 3); B25.Name="B25";
		    FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
		    FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name= "Short25"; Short25.SetAttrs("ColorRed");

		    FormulaData Var30 = SLOPELR(C,42) / C; Var30.Name = "Var30";
		    FormulaData A30 = Var30 > MA(Var30, 3); A30.Name = "A30";
		    FormulaData B30 = Var30 < MA(Var30, 3); B30.Name = "B30";
		    FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
		    FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

		    FormulaData Var35 = SLOPELR(C,49) / C; Var35.Name = "Var35";
		    FormulaData A35 = Var35 > MA(Var35, 3); A35.Name = "A35";
		    FormulaData B35 = Var35 < MA(Var35, 3); B35.Name = "B35";
		    FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
		    FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

		    FormulaData Var40 = SLOPELR(C,56) / C; Var40.Name = "Var40";
		    FormulaData A40 = Var40 > MA(Var40, 3); A40.Name = "A40";
		    FormulaData B40 = Var40 < MA(Var40, 3); B40.Name = "B40";
		    FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
		    FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

		    FormulaData Var45 = SLOPELR(C,63) / C; Var45.Name = "Var45";
		    FormulaData A45 = Var45 > MA(Var45, 3); A45.Name = "A45";
		    FormulaData B45 = Var45 < MA(Var45, 3); B45.Name = "B45";
		    FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
		    FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

		    // Last of the ten strands; its period of 70 is ten times the first strand's 7.
		    FormulaData Var50 = SLOPELR(C,70) / C; Var50.Name = "Var50";
		    FormulaData A50 = Var50 > MA(Var50, 3); A50.Name = "A50";
		    FormulaData B50 = Var50 < MA(Var50, 3); B50.Name = "B50";
		    FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
		    FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");



		    // Only the Long flags enter the sum, and every strand carries the same weight whatever
		    // its period. If each comparison gives 1 when true and 0 when false, Total runs from 0
		    // to 100 in steps of 10; for example, Long flags set on six strands give 60.
		    FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
		    FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	            // Total is compared with the fixed level 50, half of the 0 to 100 range, not with
	            // TotalA; this line is the only difference from the second class.
	            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");

		    // Run builds a new package on each call from series computed against the provider set
		    // at its start.
		    return new FormulaPackage(new FormulaData[] {Event}, ""); 				
            }    
    }

    /// <summary>
    /// Same category, names, properties and strands as the class above; only the Event line
    /// differs.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_7_Thru_70_XBS: FormulaBase 
    {
    
            public HK_Oracle_Bands_PS_Division_v4_7_Thru_70_XBS() 
            {        
            }
            public override string LongName 
            {
                get { return "Event"; }
             }
             public override string Description 
             {
                 get { return ""; }
             }    

	    /// <summary>
	    /// Run repeats the first class's ten strands line for line, so for the same provider its
	    /// Total matches the first class's Total.
	    /// </summary>
	    public override FormulaPackage Run(IDataProvider DP) 
	    {
                DataProvider = DP;


		    FormulaData Var5 = SLOPELR(C,7) / C; Var5.Name="Var5";
		    FormulaData A5 = Var5 > MA(Var5, 3); A5.Name="A5";
		    FormulaData B5 = Var5 < MA(Var5, 3); B5.Name="B5";
		    FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
		    FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name= "Short5"; Short5.SetAttrs("ColorRed");

		    FormulaData Var10 = SLOPELR(C,14) / C; Var10.Name = "Var10";
		    FormulaData A10 = Var10 > MA(Var10, 3); A10.Name="A10";
		    FormulaData B10 = Var10 < MA(Var10, 3); B10.Name="B10";
		    FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
		    FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name= "Short10"; Short10.SetAttrs("ColorRed");

		    FormulaData Var15 = SLOPELR(C,21) / C; Var15.Name = "Var15";
		    FormulaData A15 = Var15 > MA(Var15, 3); A15.Name="A15";
		    FormulaData B15 = Var15 < MA(Var15, 3); B15.Name="B15";
		    FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
		    FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name= "Short15"; Short15.SetAttrs("ColorRed");

		    FormulaData Var20 = SLOPELR(C,28) / C; Var20.Name = "Var20";
		    FormulaData A20 = Var20 > MA(Var20, 3); A20.Name="A20";
		    FormulaData B20 = Var20 < MA(Var20, 3); B20.Name="B20";
		    FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
		    FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name= "Short20"; Short20.SetAttrs("ColorRed");

		    FormulaData Var25 = SLOPELR(C,35) / C; Var25.Name = "Var25";
		    FormulaData A25 = Var25 > MA(Var25, 3); A25.Name="A25";
		    FormulaData B25 = Var25 < MA(Var25, 3); B25.Name="B25";
		    FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
		    FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name= "Short25"; Short25.SetAttrs("ColorRed");

		    FormulaData Var30 = SLOPELR(C,42) / C; Var30.Name = "Var30";
		    FormulaData A30 = Var30 > MA(Var30, 3); A30.Name = "A30";
		    FormulaData B30 = Var30 < MA(Var30, 3); B30.Name = "B30";
		    FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
		    FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

		    FormulaData Var35 = SLOPELR(C,49) / C; Var35.Name = "Var35";
		    FormulaData A35 = Var35 > MA(Var35, 3); A35.Name = "A35";
		    FormulaData B35 = Var35 < MA(Var35, 3); B35.Name = "B35";
		    FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
		    FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

		    FormulaData Var40 = SLOPELR(C,56) / C; Var40.Name = "Var40";
		    FormulaData A40 = Var40 > MA(Var40, 3); A40.Name = "A40";
		    FormulaData B40 = Var40 < MA(Var40, 3); B40.Name = "B40";
		    FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
		    FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

		    FormulaData Var45 = SLOPELR(C,63) / C; Var45.Name = "Var45";
		    FormulaData A45 = Var45 > MA(Var45, 3); A45.Name = "A45";
		    FormulaData B45 = Var45 < MA(Var45, 3); B45.Name = "B45";
		    FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
		    FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

		    FormulaData Var50 = SLOPELR(C,70) / C; Var50.Name = "Var50";
		    FormulaData A50 = Var50 > MA(Var50, 3); A50.Name = "A50";
		    FormulaData B50 = Var50 < MA(Var50, 3); B50.Name = "B50";
		    FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
		    FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");



		    // Same Total as in the first class. Here TotalA, the 3-bar MA of Total, becomes the
		    // reference for the event.
		    FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
		    FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	            // The reference moves with Total instead of staying at a fixed level. Taking MA as
	            // the plain mean of its three values, if Total goes 70, 70, 50, TotalA is about
	            // 63.3 and Total sits below it on the last bar.
	            FormulaData Event = CROSSBELOW (Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

		    // The package holds only this class's Event, built the same way as in the first class.
		    return new FormulaPackage(new FormulaData[] {Event}, ""); 				
            }    
    }
}
