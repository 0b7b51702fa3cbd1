/*
 * Builds a chart formula from ten RSI series of the closing price, with periods 7 to 70 in steps
 * of 7, and turns each one into a 0/1 flag for being at or above 50. The flags are added into a
 * 0–100 score with a three-bar moving average. Each flag also chooses one of two fills for its own
 * horizontal strip on a fixed 0–110 scale cut into eleven bands. Everything is built inside one
 * call to Run and returned as a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_RSI_7_Thru_70()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before CLOSE is first read, so every RSI
            // below is built after this assignment.
            base.DataProvider = DP;
            // The ten periods are 7, 14, … 70. The number in each variable name is not the period:
            // PlotRSI5 is the 7-period series and PlotRSI50 is the 70-period one.
            FormulaData PlotRSI5 = RSI(CLOSE, 7);
            PlotRSI5.Name = "PlotRSI5";
            FormulaData PlotRSI10 = RSI(CLOSE, 14);
PlotRSI10.Name ="PlotRSI10";


FormulaData PlotRSI15 = RSI(CLOSE,21);
PlotRSI15.Name ="PlotRSI15";


FormulaData PlotRSI20 = RSI(CLOSE,28);
PlotRSI20.Name ="PlotRSI20";


FormulaData PlotRSI25 = RSI(CLOSE,35);
PlotRSI25.Name ="PlotRSI25";


FormulaData PlotRSI30 = RSI(CLOSE,42);
PlotRSI30.Name ="PlotRSI30";


FormulaData PlotRSI35 = RSI(CLOSE,49);
PlotRSI35.Name ="PlotRSI35";


FormulaData PlotRSI40 = RSI(CLOSE,56);
PlotRSI40.Name ="PlotRSI40";


FormulaData PlotRSI45 = RSI(CLOSE,63);
PlotRSI45.Name ="PlotRSI45";


FormulaData PlotRSI50 = RSI(CLOSE,70);
PlotRSI50.Name ="PlotRSI50";


// width, lowest and highest together set the strip scale: eleven bands spread over 0 to 110.
FormulaData width    = 11;
width.Name ="width";


FormulaData lowest   = 0;
lowest.Name ="lowest";


FormulaData highest  = 110;
highest.Name ="highest";


// BandWidth is (110 - 0) / 11 = 10. The eleven subtractions below give band1 = 100, band2 = 90,
// down to band11 = 0. band11 lands on lowest only while width matches the number of band lines.
FormulaData BandWidth = (highest - lowest) / width;
BandWidth.Name ="BandWidth";


FormulaData band1    = highest - BandWidth;
band1.Name ="band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2    = band1 - BandWidth;
band2.Name ="band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3    = band2 - BandWidth;
band3.Name ="band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4    = band3 - BandWidth;
band4.Name ="band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5    = band4 - BandWidth;
band5.Name ="band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6    = band5 - BandWidth;
band6.Name ="band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7    = band6 - BandWidth;
band7.Name ="band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8    = band7 - BandWidth;
band8.Name ="band8";
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9    = band8 - BandWidth;
band9.Name ="band9";
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10   = band9 - BandWidth;
band10.Name ="band10";
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11   = band10 - BandWidth;
band11.Name ="band11";
band11.SetAttrs("Width2,ColorBlack");
// Each flag is 1 when its RSI is at or above 50, including exactly 50, and 0 otherwise.
FormulaData A5 = IF(PlotRSI5 >= 50, 1, 0);
A5.Name ="A5";


FormulaData A10 = IF(PlotRSI10 >= 50, 1, 0);
A10.Name ="A10";


FormulaData A15 = IF(PlotRSI15 >= 50, 1, 0);
A15.Name ="A15";


FormulaData A20 = IF(PlotRSI20 >= 50, 1, 0);
A20.Name ="A20";


FormulaData A25 = IF(PlotRSI25 >= 50, 1, 0);
A25.Name ="A25";


FormulaData A30 = IF(PlotRSI30 >= 50, 1, 0);
A30.Name ="A30";


FormulaData A35 = IF(PlotRSI35 >= 50, 1, 0);
A35.Name ="A35";


FormulaData A40 = IF(PlotRSI40 >= 50, 1, 0);
A40.Name ="A40";


FormulaData A45 = IF(PlotRSI45 >= 50, 1, 0);
A45.Name ="A45";


FormulaData A50 = IF(PlotRSI50 >= 50, 1, 0);
A50.Name ="A50";


// Total counts the flags that are set and multiplies by 10, so it stays between 0 and 100. For
// example, if only the 7- and 14-period RSI are at or above 50, A5 and A10 are 1 and Total is 20.
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name ="Total";
Total.SetAttrs("Width2,ColorBlack");
// TotalA smooths Total over three bars and is drawn in red beside the black Total line.
FormulaData TotalA   = MA(Total, 3);
TotalA.Name ="TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Each flag owns one 10-unit strip, from A50 at the top (band1 to band2, 100 to 90) down to A5 at
// the bottom (band10 to band11, 10 to 0). The two tracks always span the same strip, and the flag
// only decides which one is the upper edge: A50 = 1 gives track1 = 100 and track2 = 90, while A50
// = 0 swaps them.
FormulaData track1_AR50 = IF(A50 ==1, band1, band2);
track1_AR50.Name ="track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 = IF(A50 ==1, band2, band1);
track2_AR50.Name ="track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
// The two fills share the same tracks but have opposite conditions, so on any bar exactly one of
// them applies to the strip. The first brush is used when the flag is 1 and the second when it is
// 0.
FormulaData BR_AR50  = FILLRGN((A50 ==1), track1_AR50, track2_AR50);
BR_AR50.SetAttrs("Brush#70008000");
FormulaData RD_AR50  = FILLRGN((A50 ==0), track1_AR50, track2_AR50);
RD_AR50.SetAttrs("Brush#70800000");
// The same pattern repeats one strip lower for the 63-period flag, between 90 and 80, and each
// later block steps down one more band.
FormulaData track1_AR45 = IF(A45 ==1, band2, band3);
track1_AR45.Name ="track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 = IF(A45 ==1, band3, band2);
track2_AR45.Name ="track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData BR_AR45  = FILLRGN((A45 ==1), track1_AR45, track2_AR45);
BR_AR45.SetAttrs("Brush#70008000");
FormulaData RD_AR45  = FILLRGN((A45 ==0), track1_AR45, track2_AR45);
RD_AR45.SetAttrs("Brush#70800000");
FormulaData track1_AR40 = IF(A40 ==1, band3, band4);
track1_AR40.Name ="track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 = IF(A40 ==1, band4, band3);
track2_AR40.Name ="track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData BR_AR40  = FILLRGN((A40 ==1), track1_AR40, track2_AR40);
BR_AR40.SetAttrs("Brush#70008000");
FormulaData RD_AR40  = FILLRGN((A40 ==0), track1_AR40, track2_AR40);
RD_AR40.SetAttrs("Brush#70800000");
FormulaData track1_AR35 = IF(A35 ==1, band4, band5);
track1_AR35.Name ="track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = IF(A35 ==1, band5, band4);
track2_AR35.Name ="track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData BR_AR35  = FILLRGN((A35 ==1), track1_AR35, track2_AR35);
BR_AR35.SetAttrs("Brush#70008000");
FormulaData RD_AR35  = FILLRGN((A35 ==0), track1_AR35, track2_AR35);
RD_AR35.SetAttrs("Brush#70800000");
FormulaData track1_AR30 = IF(A30 ==1, band5, band6);
track1_AR30.Name ="track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 = IF(A30 ==1, band6, band5);
track2_AR30.Name ="track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData BR_AR30  = FILLRGN((A30 ==1), track1_AR30, track2_AR30);
BR_AR30.SetAttrs("Brush#70008000");
FormulaData RD_AR30  = FILLRGN((A30 ==0), track1_AR30, track2_AR30);
RD_AR30.SetAttrs("Brush#70800000");
FormulaData track1_AR25 = IF(A25 ==1, band6, band7);
track1_AR25.Name ="track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 = IF(A25 ==1, band7, band6);
track2_AR25.Name ="track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData BR_AR25  = FILLRGN((A25 ==1), track1_AR25, track2_AR25);
BR_AR25.SetAttrs("Brush#70008000");
FormulaData RD_AR25  = FILLRGN((A25 ==0), track1_AR25, track2_AR25);
RD_AR25.SetAttrs("Brush#70800000");
FormulaData track1_AR20 = IF(A20 ==1, band7, band8);
track1_AR20.Name ="track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF(A20 ==1, band8, band7);
track2_AR20.Name ="track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData BR_AR20  = FILLRGN((A20 ==1), track1_AR20, track2_AR20);
BR_AR20.SetAttrs("Brush#70008000");
FormulaData RD_AR20  = FILLRGN((A20 ==0), track1_AR20, track2_AR20);
RD_AR20.SetAttrs("Brush#70800000");
FormulaData track1_AR15 = IF(A15 ==1, band8, band9);
track1_AR15.Name ="track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF(A15 ==1, band9, band8);
track2_AR15.Name ="track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData BR_AR15  = FILLRGN((A15 ==1), track1_AR15, track2_AR15);
BR_AR15.SetAttrs("Brush#70008000");
FormulaData RD_AR15  = FILLRGN((A15 ==0), track1_AR15, track2_AR15);
RD_AR15.SetAttrs("Brush#70800000");
FormulaData track1_AR10 = IF(A10 ==1, band9, band10);
track1_AR10.Name ="track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF(A10 ==1, band10, band9);
track2_AR10.Name ="track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData BR_AR10  = FILLRGN((A10 ==1), track1_AR10, track2_AR10);
BR_AR10.SetAttrs("Brush#70008000");
FormulaData RD_AR10  = FILLRGN((A10 ==0), track1_AR10, track2_AR10);
RD_AR10.SetAttrs("Brush#70800000");
// The last block handles the 7-period flag in the bottom strip, 10 to 0, with the same two
// brushes.
FormulaData track1_AR5 = IF(A5 ==1, band10, band11);
track1_AR5.Name ="track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF(A5 ==1, band11, band10);
track2_AR5.Name ="track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData BR_AR5   = FILLRGN((A5 ==1), track1_AR5, track2_AR5);
BR_AR5.SetAttrs("Brush#70008000");
FormulaData RD_AR5   = FILLRGN((A5 ==0), track1_AR5, track2_AR5);
RD_AR5.SetAttrs("Brush#70800000");
// Text display is switched off for all twenty track series; Total, TotalA and the fills are not
// touched here.
SETTEXTVISIBLE(track1_AR5, false);
SETTEXTVISIBLE(track2_AR5, false);
SETTEXTVISIBLE(track1_AR10, false);
SETTEXTVISIBLE(track2_AR10, false);
SETTEXTVISIBLE(track1_AR15, false);
SETTEXTVISIBLE(track2_AR15, false);
SETTEXTVISIBLE(track1_AR20, false);
SETTEXTVISIBLE(track2_AR20, false);
SETTEXTVISIBLE(track1_AR25, false);
SETTEXTVISIBLE(track2_AR25, false);
SETTEXTVISIBLE(track1_AR30, false);
SETTEXTVISIBLE(track2_AR30, false);
SETTEXTVISIBLE(track1_AR35, false);
SETTEXTVISIBLE(track2_AR35, false);
SETTEXTVISIBLE(track1_AR40, false);
SETTEXTVISIBLE(track2_AR40, false);
SETTEXTVISIBLE(track1_AR45, false);
SETTEXTVISIBLE(track2_AR45, false);
SETTEXTVISIBLE(track1_AR50, false);
SETTEXTVISIBLE(track2_AR50, false);
// The package lists Total and TotalA first, then four series for each strip from the top strip
// down: both tracks, the flag-1 fill and the flag-0 fill. The RSI series, flags and band lines are
// not in the package themselves and reach the chart only through these series.
return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, BR_AR50, RD_AR50, track1_AR45, track2_AR45, BR_AR45, RD_AR45, track1_AR40, track2_AR40, BR_AR40, RD_AR40, track1_AR35, track2_AR35, BR_AR35, RD_AR35, track1_AR30, track2_AR30, BR_AR30, RD_AR30, track1_AR25, track2_AR25, BR_AR25, RD_AR25, track1_AR20, track2_AR20, BR_AR20, RD_AR20, track1_AR15, track2_AR15, BR_AR15, RD_AR15, track1_AR10, track2_AR10, BR_AR10, RD_AR10, track1_AR5, track2_AR5, BR_AR5, RD_AR5 }, "");

        }

        /// <summary>
        /// LongName and Description are fixed strings, and Description is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";

    }
}
