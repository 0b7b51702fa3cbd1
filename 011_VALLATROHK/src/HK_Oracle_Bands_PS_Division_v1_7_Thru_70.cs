/*
 * Builds a multi-timeframe trend indicator from closing prices. For ten regression lookbacks from
 * 7 to 70 bars, it decides on each bar whether the price-normalized slope was last above or below
 * its own 5-bar average. It draws each answer as a colored strip in a stack of ten. Run derives
 * everything in one pass of series arithmetic, and each step reads only series built on earlier
 * lines, so the declaration order matters. The ten long flags are also summed into a 0 to 100
 * score and smoothed. Only the score, its average and the strip lines and fills go back in the
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Windows;
using System.Timers;
namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v1_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v1_7_Thru_70() : base() { }
        /// <summary>
        /// Rebuilds every series from the given provider on each call and keeps no results in
        /// fields, so one call does not depend on another apart from the DataProvider assignment.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the price series C and the functions below
            // read from the provider passed to this call.
            this.DataProvider = DP;

                    // SLOPELR(C,7) is the linear-regression slope of the close over 7 bars.
                    // Dividing by C expresses it as a fraction of the current price, so slopes
                    // taken at different price levels compare on the same footing.
                    FormulaData Var5= SLOPELR(C,7)/C; Var5.Name="Var5";
// A5 and B5 are strict comparisons, so on a bar where Var5 exactly equals its 5-bar average
// neither is true.
FormulaData A5= (Var5 > MA(Var5, 5)); A5.Name="A5";
FormulaData B5= (Var5 < MA(Var5, 5)); B5.Name="B5";
// Long5 is 1 when the last bar with Var5 above its average is more recent than the last bar below
// it. For example, if A5 was true 2 bars ago and B5 6 bars ago, 2 < 6 gives 1. A bar where Var5
// equals its average resets neither count, so the earlier state carries on.
FormulaData Long5= (BARSSINCE(A5) < BARSSINCE(B5)); Long5.Name="Long5"; Long5.SetAttrs("ColorGreen");
FormulaData Short5= (BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name="Short5"; Short5.SetAttrs("ColorRed");
// The following blocks repeat the same steps with the regression lookback grown by 7 bars each
// time (14, 21, up to 70), while the comparison average stays at 5 bars. The numeric suffix of
// each name rises in steps of 5 and is not the lookback.
FormulaData Var10= SLOPELR(C,14)/C; Var10.Name="Var10";
FormulaData A10= (Var10 > MA(Var10, 5)); A10.Name="A10";
FormulaData B10= (Var10 < MA(Var10, 5)); B10.Name="B10";
FormulaData Long10= (BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name="Long10"; Long10.SetAttrs("ColorGreen");
FormulaData Short10= (BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name="Short10"; Short10.SetAttrs("ColorRed");
FormulaData Var15= SLOPELR(C,21)/C; Var15.Name="Var15";
FormulaData A15= (Var15 > MA(Var15, 5)); A15.Name="A15";
FormulaData B15= (Var15 < MA(Var15, 5)); B15.Name="B15";
FormulaData Long15= (BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name="Long15"; Long15.SetAttrs("ColorGreen");
FormulaData Short15= (BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name="Short15"; Short15.SetAttrs("ColorRed");
FormulaData Var20= SLOPELR(C,28)/C; Var20.Name="Var20";
FormulaData A20= (Var20 > MA(Var20, 5)); A20.Name="A20";
FormulaData B20= (Var20 < MA(Var20, 5)); B20.Name="B20";
FormulaData Long20= (BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name="Long20"; Long20.SetAttrs("ColorGreen");
FormulaData Short20= (BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name="Short20"; Short20.SetAttrs("ColorRed");
FormulaData Var25= SLOPELR(C,35)/C; Var25.Name="Var25";
FormulaData A25= (Var25 > MA(Var25, 5)); A25.Name="A25";
FormulaData B25= (Var25 < MA(Var25, 5)); B25.Name="B25";
FormulaData Long25= (BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name="Long25"; Long25.SetAttrs("ColorGreen");
FormulaData Short25= (BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name="Short25"; Short25.SetAttrs("ColorRed");
FormulaData Var30= SLOPELR(C,42)/C; Var30.Name="Var30";
FormulaData A30= (Var30 > MA(Var30, 5)); A30.Name="A30";
FormulaData B30= (Var30 < MA(Var30, 5)); B30.Name="B30";
FormulaData Long30= (BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name="Long30"; Long30.SetAttrs("ColorGreen");
FormulaData Short30= (BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name="Short30"; Short30.SetAttrs("ColorRed");
FormulaData Var35= SLOPELR(C,49)/C; Var35.Name="Var35";
FormulaData A35= (Var35 > MA(Var35, 5)); A35.Name="A35";
FormulaData B35= (Var35 < MA(Var35, 5)); B35.Name="B35";
FormulaData Long35= (BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name="Long35"; Long35.SetAttrs("ColorGreen");
FormulaData Short35= (BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name="Short35"; Short35.SetAttrs("ColorRed");
FormulaData Var40= SLOPELR(C,56)/C; Var40.Name="Var40";
FormulaData A40= (Var40 > MA(Var40, 5)); A40.Name="A40";
FormulaData B40= (Var40 < MA(Var40, 5)); B40.Name="B40";
FormulaData Long40= (BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name="Long40"; Long40.SetAttrs("ColorGreen");
FormulaData Short40= (BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name="Short40"; Short40.SetAttrs("ColorRed");
FormulaData Var45= SLOPELR(C,63)/C; Var45.Name="Var45";
FormulaData A45= (Var45 > MA(Var45, 5)); A45.Name="A45";
FormulaData B45= (Var45 < MA(Var45, 5)); B45.Name="B45";
FormulaData Long45= (BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name="Long45"; Long45.SetAttrs("ColorGreen");
FormulaData Short45= (BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name="Short45"; Short45.SetAttrs("ColorRed");
FormulaData Var50= SLOPELR(C,70)/C; Var50.Name="Var50";
FormulaData A50= (Var50 > MA(Var50, 5)); A50.Name="A50";
FormulaData B50= (Var50 < MA(Var50, 5)); B50.Name="B50";
FormulaData Long50= (BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name="Long50"; Long50.SetAttrs("ColorGreen");
FormulaData Short50= (BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name="Short50"; Short50.SetAttrs("ColorRed");
// Each Long flag is a 0 or 1 comparison result, so the sum times 10 spans 0 to 100 in steps of 10.
// With seven of the ten lookbacks long, the score is 70.
FormulaData Total= (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 +  Long40 + Long45 + Long50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
// A 3-bar average of the score; for example, scores of 60, 70 and 80 give 70.
FormulaData TotalA= MA(Total, 3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Eleven equal divisions of the 0 to 110 range give a BandWidth of 10.
FormulaData width= 11; width.Name="width";
FormulaData lowest= 0; lowest.Name="lowest";
FormulaData highest= 110; highest.Name="highest";
FormulaData BandWidth= (highest-lowest)/width; BandWidth.Name="BandWidth";
// band1 through band11 step down by BandWidth from 100 to 0, forming ten strips of height 10 that
// cover the same 0 to 100 range as Total, so the score and the strips share one scale.
FormulaData band1= highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData band2= band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData band3= band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData band4= band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5= band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData band6= band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData band7= band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData band8= band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
FormulaData band9= band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
FormulaData band10= band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
// band11 works out to 0, the bottom edge of the last strip.
FormulaData band11= band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
// Each lookback owns one strip: the 7-bar one lies between band1 (100) and band2 (90). track1 and
// track2 trade edges when the flag changes, so the pair always spans the same strip but in reverse
// order between the two states.
FormulaData track1_Long5= IF(Long5==1,band1,band2); track1_Long5.Name="track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long5= IF(Long5==1,band2,band1); track2_Long5.Name="track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
// Fills between the two track lines with the first brush only on bars where Long5 is 1. The next
// line fills the same area with the second brush where Long5 is 0, so each bar of the strip gets
// one of the two fills.
FormulaData chtShape_gr_Long5= FILLRGN((Long5==1),track1_Long5, track2_Long5); chtShape_gr_Long5.SetAttrs("Brush#70008000");
// Since Long5 is a 0/1 comparison result, this condition is the complement of the one above and
// takes every bar that one leaves out.
FormulaData chtShape_rr_Long5= FILLRGN((Long5==0),track1_Long5, track2_Long5); chtShape_rr_Long5.SetAttrs("Brush#70800000");
FormulaData track1_Long10= IF(Long10==1,band2,band3); track1_Long10.Name="track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long10= IF(Long10==1,band3,band2); track2_Long10.Name="track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long10= FILLRGN((Long10==1),track1_Long10, track2_Long10); chtShape_gr_Long10.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long10= FILLRGN((Long10==0),track1_Long10, track2_Long10); chtShape_rr_Long10.SetAttrs("Brush#70800000");
FormulaData track1_Long15= IF(Long15==1,band3,band4); track1_Long15.Name="track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long15= IF(Long15==1,band4,band3); track2_Long15.Name="track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long15= FILLRGN((Long15==1),track1_Long15, track2_Long15); chtShape_gr_Long15.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long15= FILLRGN((Long15==0),track1_Long15, track2_Long15); chtShape_rr_Long15.SetAttrs("Brush#70800000");
FormulaData track1_Long20= IF(Long20==1,band4,band5); track1_Long20.Name="track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long20= IF(Long20==1,band5,band4); track2_Long20.Name="track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long20= FILLRGN((Long20==1),track1_Long20, track2_Long20); chtShape_gr_Long20.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long20= FILLRGN((Long20==0),track1_Long20, track2_Long20); chtShape_rr_Long20.SetAttrs("Brush#70800000");
FormulaData track1_Long25= IF(Long25==1,band5,band6); track1_Long25.Name="track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long25= IF(Long25==1,band6,band5); track2_Long25.Name="track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long25= FILLRGN((Long25==1),track1_Long25, track2_Long25); chtShape_gr_Long25.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long25= FILLRGN((Long25==0),track1_Long25, track2_Long25); chtShape_rr_Long25.SetAttrs("Brush#70800000");
FormulaData track1_Long30= IF(Long30==1,band6,band7); track1_Long30.Name="track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long30= IF(Long30==1,band7,band6); track2_Long30.Name="track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long30= FILLRGN((Long30==1),track1_Long30, track2_Long30); chtShape_gr_Long30.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long30= FILLRGN((Long30==0),track1_Long30, track2_Long30); chtShape_rr_Long30.SetAttrs("Brush#70800000");
FormulaData track1_Long35= IF(Long35==1,band7,band8); track1_Long35.Name="track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long35= IF(Long35==1,band8,band7); track2_Long35.Name="track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long35= FILLRGN((Long35==1),track1_Long35, track2_Long35); chtShape_gr_Long35.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long35= FILLRGN((Long35==0),track1_Long35, track2_Long35); chtShape_rr_Long35.SetAttrs("Brush#70800000");
FormulaData track1_Long40= IF(Long40==1,band8,band9); track1_Long40.Name="track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long40= IF(Long40==1,band9,band8); track2_Long40.Name="track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long40= FILLRGN((Long40==1),track1_Long40, track2_Long40); chtShape_gr_Long40.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long40= FILLRGN((Long40==0),track1_Long40, track2_Long40); chtShape_rr_Long40.SetAttrs("Brush#70800000");
FormulaData track1_Long45= IF(Long45==1,band9,band10); track1_Long45.Name="track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long45= IF(Long45==1,band10,band9); track2_Long45.Name="track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long45= FILLRGN((Long45==1),track1_Long45, track2_Long45); chtShape_gr_Long45.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long45= FILLRGN((Long45==0),track1_Long45, track2_Long45); chtShape_rr_Long45.SetAttrs("Brush#70800000");
// The 70-bar lookback takes the lowest strip, between band10 (10) and band11 (0).
FormulaData track1_Long50= IF(Long50==1,band10,band11); track1_Long50.Name="track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long50= IF(Long50==1,band11,band10); track2_Long50.Name="track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
FormulaData chtShape_gr_Long50= FILLRGN((Long50==1),track1_Long50, track2_Long50); chtShape_gr_Long50.SetAttrs("Brush#70008000");
FormulaData chtShape_rr_Long50= FILLRGN((Long50==0),track1_Long50, track2_Long50); chtShape_rr_Long50.SetAttrs("Brush#70800000");
// Hides the value text of all twenty track lines, so the strip edges draw without labels.
SETTEXTVISIBLE(track1_Long5,false);
SETTEXTVISIBLE(track2_Long5,false);
SETTEXTVISIBLE(track1_Long10,false);
SETTEXTVISIBLE(track2_Long10,false);
SETTEXTVISIBLE(track1_Long15,false);
SETTEXTVISIBLE(track2_Long15,false);
SETTEXTVISIBLE(track1_Long20,false);
SETTEXTVISIBLE(track2_Long20,false);
SETTEXTVISIBLE(track1_Long25,false);
SETTEXTVISIBLE(track2_Long25,false);
SETTEXTVISIBLE(track1_Long30,false);
SETTEXTVISIBLE(track2_Long30,false);
SETTEXTVISIBLE(track1_Long35,false);
SETTEXTVISIBLE(track2_Long35,false);
SETTEXTVISIBLE(track1_Long40,false);
SETTEXTVISIBLE(track2_Long40,false);
SETTEXTVISIBLE(track1_Long45,false);
SETTEXTVISIBLE(track2_Long45,false);
SETTEXTVISIBLE(track1_Long50,false);
// The package lists Total, then TotalA, then for each lookback from 7 to 70 its two track lines
// followed by its two fills; the second argument is an empty string.
SETTEXTVISIBLE(track2_Long50,false);return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_Long5,track2_Long5,chtShape_gr_Long5,chtShape_rr_Long5,track1_Long10,track2_Long10,chtShape_gr_Long10,chtShape_rr_Long10,track1_Long15,track2_Long15,chtShape_gr_Long15,chtShape_rr_Long15,track1_Long20,track2_Long20,chtShape_gr_Long20,chtShape_rr_Long20,track1_Long25,track2_Long25,chtShape_gr_Long25,chtShape_rr_Long25,track1_Long30,track2_Long30,chtShape_gr_Long30,chtShape_rr_Long30,track1_Long35,track2_Long35,chtShape_gr_Long35,chtShape_rr_Long35,track1_Long40,track2_Long40,chtShape_gr_Long40,chtShape_rr_Long40,track1_Long45,track2_Long45,chtShape_gr_Long45,chtShape_rr_Long45,track1_Long50,track2_Long50,chtShape_gr_Long50,chtShape_rr_Long50}, "");
        }
        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
