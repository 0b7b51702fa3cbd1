/*
 * Shows the weekly and daily Bongo states stacked in one pane. FML pulls Bongo's BongoUp and
 * BongoDn outputs computed on WEEK1 and DAY1 bars, and each output is filled as a green or red
 * band. The weekly band spans 1 to 2 and the daily band spans 0 to 1. A white series and a
 * horizontal line at 1 separate the two bands, and text labels are attached to the up bands. The
 * attribute and the TIMEFRAMES call both limit the indicator to daily or coarser charts.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    [Timeframes(Expression = ">=D")]
    [PanePlacement(Overlay = false)]
    public class BongoWeeklyDaily : FormulaBase
    {	    
	    public BongoWeeklyDaily() : base()
	    {
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        TIMEFRAMES(@">=D");
	        SETTEXTVISIBLE(false);
	        // The text in brackets must match the Name set on Bongo's series. The part after #
	        // picks the bar period the Bongo formula runs on.
	        FormulaData WeeklyUp = FML(DP, @"Bongo[BongoUp]#WEEK1"); WeeklyUp.Name = "WeeklyUp";
	        FormulaData WeeklyDn = FML(DP, @"Bongo[BongoDn]#WEEK1"); WeeklyDn.Name = "WeeklyDn";
	        FormulaData DailyUp = FML(DP, @"Bongo[BongoUp]#DAY1"); DailyUp.Name = "DailyUp";
	        FormulaData DailyDn = FML(DP, @"Bongo[BongoDn]#DAY1"); DailyDn.Name = "DailyDn";
	        // The weekly fills use 1 to 2 and the daily fills use 0 to 1, so the two rows never
	        // overlap. Changing either range means moving PlotMidline and the SETHLINE value to
	        // match.
	        FormulaData PlotWeeklyUp = FILLRGN(WeeklyUp,1,2); PlotWeeklyUp.Name = "PlotWeeklyUp"; PlotWeeklyUp.SetAttrs(@"ExtendLR,Brush#FF00FF00");
	        FormulaData PlotWeeklyDn = FILLRGN(WeeklyDn,1,2); PlotWeeklyDn.Name = "PlotWeeklyDn"; PlotWeeklyDn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
	        FormulaData PlotDailyUp = FILLRGN(DailyUp,0,1); PlotDailyUp.Name = "PlotDailyUp"; PlotDailyUp.SetAttrs(@"ExtendLR,Brush#FF00FF00");
	        FormulaData PlotDailyDn = FILLRGN(DailyDn,0,1); PlotDailyDn.Name = "PlotDailyDn"; PlotDailyDn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
	        FormulaData PlotMidline = 1; PlotMidline.Name = "PlotMidline"; PlotMidline.SetAttrs(@"colorWhite");
	        SETHLINE(1);
	        FormulaData WeeklyLabel = DRAWTEXTAXISY(PlotWeeklyUp,"Weekly Bongo",55); WeeklyLabel.Name = "WeeklyLabel"; WeeklyLabel.SetAttrs(@"ColorBlue,Font(Verdana, 10pt)");
	        FormulaData DailyLabel = DRAWTEXTAXISY(PlotDailyUp,"Daily Bongo",55); DailyLabel.Name = "DailyLabel"; DailyLabel.SetAttrs(@"ColorBlue,Font(Verdana, 10pt)");
	        return new FormulaPackage(new FormulaData[]
                    {
                        PlotWeeklyUp,
                        PlotWeeklyDn,
                        PlotDailyUp,
                        PlotDailyDn,
                        PlotMidline,
                        WeeklyLabel,
                        DailyLabel
                    },"");
	    }
	
	    public override String LongName {get{ return "Bongo Weekly and Daily combined into one indicator"; }}
	    public override String Description {get{ return @"Combines the weekly and daily bongo indicator into one indicator area with the weekly displayed above the daily.";}}
    }
}
