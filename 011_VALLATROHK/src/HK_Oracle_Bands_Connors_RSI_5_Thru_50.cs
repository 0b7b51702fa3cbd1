/*
 * Builds a banded chart panel from composite momentum scores. For ten lookbacks from 5 to 50 bars,
 * Run averages three terms into one score: an RSI of close, an RSI of STREAK(C), and a shared
 * 100-bar percent rank of the one-bar percent change. It then turns each score into a 0/1 flag at
 * 50. The flags are summed into a 0 to 100 Total with a 3-bar average, and each flag also fills
 * one 10-point strip between fixed band levels, with the longest lookback on top. Only the totals,
 * the strip edge series and the fills are returned.
 */
#pragma warning disable CS8981
#region Using declarations
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#endregion

// Note: For data access you should instead use the DataProviders for each formula.
// Unlike QScript/GenScript the Run method is called instead of specific Calculate functions.

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Connors_RSI_5_Thru_50 : FormulaBase
	{
		// This is always an empty default constructor
		public HK_Oracle_Bands_Connors_RSI_5_Thru_50()
		{ }

		/// <summary>
		/// Each call recomputes every series from DP, and no field holds state between calls.
		/// Statement order matters only because each line uses locals built above it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because C and the indicator functions below draw
            // their data from this inherited provider.
            DataProvider = DP;
            // Each lookback N from 5 to 50 is paired with an RSI of the STREAK of closes. The
            // streak period is 3 for N=5 and N-5 after that: 10 with 5, 15 with 10, and so on up
            // to 50 with 45.
            FormulaData RSI1 = RSI(C,5); RSI1.Name = "RSI5";

            FormulaData RSI2 = RSI(STREAK(C),3); RSI2.Name = "RSISTREAK3";
            FormulaData RSI3 = RSI(C,10); RSI3.Name = "RSI10";

            FormulaData RSI4 = RSI(STREAK(C),5); RSI4.Name = "RSISTREAK5";
            FormulaData RSI5 = RSI(C,15); RSI5.Name = "RSI15";

            FormulaData RSI6 = RSI(STREAK(C),10); RSI6.Name = "RSISTREAK10";
            FormulaData RSI7 = RSI(C,20); RSI7.Name = "RSI20";

            FormulaData RSI8 = RSI(STREAK(C),15); RSI8.Name = "RSISTREAK15";
            FormulaData RSI9 = RSI(C,25); RSI9.Name = "RSI25";

            FormulaData RSI10 = RSI(STREAK(C),20); RSI10.Name = "RSISTREAK20";
            FormulaData RSI11 = RSI(C,30); RSI11.Name = "RSI30";

            FormulaData RSI12 = RSI(STREAK(C),25); RSI12.Name = "RSISTREAK25";
            FormulaData RSI13 = RSI(C,35); RSI13.Name = "RSI35";

            FormulaData RSI14 = RSI(STREAK(C),30); RSI14.Name = "RSISTREAK30";
            FormulaData RSI15 = RSI(C,40); RSI15.Name = "RSI40";

            FormulaData RSI16 = RSI(STREAK(C),35); RSI16.Name = "RSISTREAK35";
            FormulaData RSI17 = RSI(C,45); RSI17.Name = "RSI45";

            FormulaData RSI18 = RSI(STREAK(C),40); RSI18.Name = "RSISTREAK40";
            FormulaData RSI19 = RSI(C,50); RSI19.Name = "RSI50";

            FormulaData RSI20 = RSI(STREAK(C),45); RSI20.Name = "RSISTREAK45";

            // One-bar percent change of the close: a close going from 50 to 51 gives
            // 100*(51-50)/50 = 2.
            FormulaData PCT_CHG = 100 * (C - REF(C,1)) / REF(C,1); PCT_CHG.Name = "PCTCHG";
            // Percent rank of that change over 100 bars. It is computed once and shared by all ten
            // composites, so only the two RSI terms differ between lookbacks.
            FormulaData PRANK = PCTRANK(PCT_CHG,100); PRANK.Name = "PRANK";
            // Each composite is the plain mean of its three terms. For example, RSI 60, streak RSI
            // 45 and rank 54 give (60+45+54)/3 = 53.
            FormulaData RSI21 = (RSI1 + RSI2 + PRANK) / 3; RSI21.Name = "CONNORSRSI5";
            FormulaData RSI22 = (RSI3 + RSI4 + PRANK) / 3; RSI22.Name = "CONNORSRSI10";
            FormulaData RSI23 = (RSI5 + RSI6 + PRANK) / 3; RSI23.Name = "CONNORSRSI15";
            FormulaData RSI24 = (RSI7 + RSI8 + PRANK) / 3; RSI24.Name = "CONNORSRSI20";
            FormulaData RSI25 = (RSI9 + RSI10 + PRANK) / 3; RSI25.Name = "CONNORSRSI25";
            FormulaData RSI26 = (RSI11 + RSI12 + PRANK) / 3; RSI26.Name = "CONNORSRSI30";
            FormulaData RSI27 = (RSI13 + RSI14 + PRANK) / 3; RSI27.Name = "CONNORSRSI35";
            FormulaData RSI28 = (RSI15 + RSI16 + PRANK) / 3; RSI28.Name = "CONNORSRSI40";
            FormulaData RSI29 = (RSI17 + RSI18 + PRANK) / 3; RSI29.Name = "CONNORSRSI45";
            FormulaData RSI30 = (RSI19 + RSI20 + PRANK) / 3; RSI30.Name = "CONNORSRSI50";
            // A flag is 1 when its composite is at or above 50, including exactly 50, and 0
            // otherwise. A composite of 53, as in the example above, gives A5 = 1.
            FormulaData A5 = IF(RSI21>=50,1,0); A5.Name = "A5";
            FormulaData A10 = IF(RSI22>=50,1,0); A10.Name = "A10";
            FormulaData A15 = IF(RSI23>=50,1,0); A15.Name = "A15";
            FormulaData A20 = IF(RSI24>=50,1,0); A20.Name = "A20";
            FormulaData A25 = IF(RSI25>=50,1,0); A25.Name = "A25";
            FormulaData A30 = IF(RSI26>=50,1,0); A30.Name = "A30";
            FormulaData A35 = IF(RSI27>=50,1,0); A35.Name = "A35";
            FormulaData A40 = IF(RSI28>=50,1,0); A40.Name = "A40";
            FormulaData A45 = IF(RSI29>=50,1,0); A45.Name = "A45";
            FormulaData A50 = IF(RSI30>=50,1,0); A50.Name = "A50";

            // Fixed band geometry: (110-0)/11 gives a BandWidth of 10, so BAND1 to BAND11 step
            // down 100, 90, ..., 10, 0. Changing WIDTH or the limits moves every strip and stops
            // the bands lining up with Total's steps of 10.
            FormulaData WIDTH = 11; WIDTH.Name = "width";
            FormulaData LOWEST_VALUE = 0; LOWEST_VALUE.Name = "lowest";
            FormulaData HIGHEST_VALUE = 110; HIGHEST_VALUE.Name = "highest";
            FormulaData BandWidth = (HIGHEST_VALUE-LOWEST_VALUE)/WIDTH; BandWidth.Name = "BandWidth";
            // Each band is the previous one minus BandWidth, so this chain must keep its order.
            // The bands are used only through the track series and are not returned themselves.
            FormulaData BAND1 = HIGHEST_VALUE-BandWidth; BAND1.Name = "band1"; BAND1.SetAttrs("Width2,ColorBlack");
            FormulaData BAND2 = BAND1-BandWidth; BAND2.Name = "band2"; BAND2.SetAttrs("Width2,ColorBlack");
            FormulaData BAND3 = BAND2-BandWidth; BAND3.Name = "band3"; BAND3.SetAttrs("Width2,ColorBlack");
            FormulaData BAND4 = BAND3-BandWidth; BAND4.Name = "band4"; BAND4.SetAttrs("Width2,ColorBlack");
            FormulaData BAND5 = BAND4-BandWidth; BAND5.Name = "band5"; BAND5.SetAttrs("Width2,ColorBlack");
            FormulaData BAND6 = BAND5-BandWidth; BAND6.Name = "band6"; BAND6.SetAttrs("Width2,ColorBlack");
            FormulaData BAND7 = BAND6-BandWidth; BAND7.Name = "band7"; BAND7.SetAttrs("Width2,ColorBlack");
            FormulaData BAND8 = BAND7-BandWidth; BAND8.Name = "band8"; BAND8.SetAttrs("Width2,ColorBlack");
            FormulaData BAND9 = BAND8-BandWidth; BAND9.Name = "band9"; BAND9.SetAttrs("Width2,ColorBlack");
            FormulaData BAND10 = BAND9-BandWidth; BAND10.Name = "band10"; BAND10.SetAttrs("Width2,ColorBlack");
            FormulaData BAND11 = BAND10-BandWidth; BAND11.Name = "band11"; BAND11.SetAttrs("Width2,ColorBlack");
            // Ten flags times 10 gives 0 to 100 in steps of 10, on the same scale as the bands.
            // Seven flags set give 70, level with BAND4.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Three-bar moving average of Total, drawn red over the black Total. Totals of 60, 70
            // and 80 average to 70.
            FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Strip for the 50 lookback, between BAND1 (100) and BAND2 (90). When the flag is 1,
            // track1 is the upper edge and track2 the lower; when it is 0 they swap. The pair
            // always spans the same strip, and only their order carries the flag.
            FormulaData track1_AR50 = IF(A50==1, BAND1, BAND2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50==1, BAND2, BAND1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills over the same pair, one where the flag is 1 and one where it is 0, each
            // with its own brush. Whenever the flag has a value, exactly one of the two conditions
            // holds, so the strip shows one brush or the other.
            FormulaData tag78 = FILLRGN(A50==1, track1_AR50, track2_AR50); tag78.SetAttrs("Brush#70008000");
            FormulaData tag79 = FILLRGN(A50==0, track1_AR50, track2_AR50); tag79.SetAttrs("Brush#70800000");
            // Same pattern one strip lower for each shorter lookback: 45 sits between 90 and 80,
            // 40 between 80 and 70, and so on.
            FormulaData track1_AR45 = IF(A45==1, BAND2, BAND3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45==1, BAND3, BAND2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData tag80 = FILLRGN(A45==1, track1_AR45, track2_AR45); tag80.SetAttrs("Brush#70008000");
            FormulaData tag81 = FILLRGN(A45==0, track1_AR45, track2_AR45); tag81.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40==1, BAND3, BAND4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40==1, BAND4, BAND3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData tag82 = FILLRGN(A40==1, track1_AR40, track2_AR40); tag82.SetAttrs("Brush#70008000");
            FormulaData tag83 = FILLRGN(A40==0, track1_AR40, track2_AR40); tag83.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35==1, BAND4, BAND5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35==1, BAND5, BAND4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData tag84 = FILLRGN(A35==1, track1_AR35, track2_AR35); tag84.SetAttrs("Brush#70008000");
            FormulaData tag85 = FILLRGN(A35==0, track1_AR35, track2_AR35); tag85.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30==1, BAND5, BAND6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30==1, BAND6, BAND5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData tag86 = FILLRGN(A30==1, track1_AR30, track2_AR30); tag86.SetAttrs("Brush#70008000");
            FormulaData tag87 = FILLRGN(A30==0, track1_AR30, track2_AR30); tag87.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25==1, BAND6, BAND7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25==1, BAND7, BAND6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData tag88 = FILLRGN(A25==1, track1_AR25, track2_AR25); tag88.SetAttrs("Brush#70008000");
            FormulaData tag89 = FILLRGN(A25==0, track1_AR25, track2_AR25); tag89.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20==1, BAND7, BAND8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20==1, BAND8, BAND7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData tag90 = FILLRGN(A20==1, track1_AR20, track2_AR20); tag90.SetAttrs("Brush#70008000");
            FormulaData tag91 = FILLRGN(A20==0, track1_AR20, track2_AR20); tag91.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15==1, BAND8, BAND9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15==1, BAND9, BAND8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData tag92 = FILLRGN(A15==1, track1_AR15, track2_AR15); tag92.SetAttrs("Brush#70008000");
            FormulaData tag93 = FILLRGN(A15==0, track1_AR15, track2_AR15); tag93.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10==1, BAND9, BAND10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10==1, BAND10, BAND9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData tag94 = FILLRGN(A10==1, track1_AR10, track2_AR10); tag94.SetAttrs("Brush#70008000");
            FormulaData tag95 = FILLRGN(A10==0, track1_AR10, track2_AR10); tag95.SetAttrs("Brush#70800000");
            // The 5 lookback takes the bottom strip, from BAND10 (10) to BAND11 (0).
            FormulaData track1_AR5 = IF(A5==1, BAND10, BAND11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5==1, BAND11, BAND10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData tag96 = FILLRGN(A5==1, track1_AR5, track2_AR5); tag96.SetAttrs("Brush#70008000");
            FormulaData tag97 = FILLRGN(A5==0, track1_AR5, track2_AR5); tag97.SetAttrs("Brush#70800000");
            
            // Text is turned off for all twenty track series, both edges of every strip. Total,
            // TotalA and the fills keep their default text setting.
            SETTEXTVISIBLE(track1_AR5,false);
            SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR10,false);
            SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR15,false);
            SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR20,false);
            SETTEXTVISIBLE(track2_AR20,false);
            SETTEXTVISIBLE(track1_AR25,false);
            SETTEXTVISIBLE(track2_AR25,false);
            SETTEXTVISIBLE(track1_AR30,false);
            SETTEXTVISIBLE(track2_AR30,false);
            SETTEXTVISIBLE(track1_AR35,false);
            SETTEXTVISIBLE(track2_AR35,false);
            SETTEXTVISIBLE(track1_AR40,false);
            SETTEXTVISIBLE(track2_AR40,false);
            SETTEXTVISIBLE(track1_AR45,false);
            SETTEXTVISIBLE(track2_AR45,false);
            SETTEXTVISIBLE(track1_AR50,false);
            SETTEXTVISIBLE(track2_AR50,false);
            
            // Returns 42 series: Total and TotalA, then, for each lookback from 50 down to 5, its
            // two tracks and two fills. The RSI terms, composites, flags and bands are
            // intermediates and are not in the package; exposing one means adding it to this
            // array.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, tag78, tag79,
            track1_AR45, track2_AR45, tag80, tag81, track1_AR40, track2_AR40, tag82, tag83,
            track1_AR35, track2_AR35, tag84, tag85, track1_AR30, track2_AR30, tag86, tag87,
            track1_AR25, track2_AR25, tag88, tag89, track1_AR20, track2_AR20, tag90, tag91,
            track1_AR15, track2_AR15, tag92, tag93, track1_AR10, track2_AR10, tag94, tag95,
            track1_AR5, track2_AR5, tag96, tag97}, "");
        }

		// Long Name is what’s shown in the Manage indicators screen under the Name column.
		public override string LongName => "Bands";

		// Description is what is shown in the Manage indicators screen under the description column.
		public override string Description => "";
	}
}
