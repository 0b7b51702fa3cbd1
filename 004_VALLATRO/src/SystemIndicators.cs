/*
 * Builds chart indicators, each a FormulaBase whose Run binds the given data provider and then
 * derives series from price and volume data. Each Run returns a FormulaPackage holding the series
 * to draw. Several classes pull their input from other formulas by name through FML, so their
 * output depends on those formulas being available. The ribbon classes stack two 0/1 signals into
 * bands split by a line at 1, and the rest are oscillators or composites in a separate pane.
 */
namespace VALLATRO {
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
	[UserCategoryAttribute("Woodward and Brown")]
	public class WoodyForVIX : FormulaBase { 
		/// <summary>
		/// Band width multiplier applied to the standard deviation; Run reads this field as the
		/// parameter value.
		/// </summary>
		public double P;
		/// <summary>
		/// Lookback shared by the moving average and the deviation, so the bands and their centre
		/// cover the same bars.
		/// </summary>
		public double N;
		public WoodyForVIX() {
			AddParam("P", "2", "1", "1000", "", FormulaParamType.Ignored);
			AddParam("N", "20", "1", "1000", "", FormulaParamType.Ignored);
		}
		public override FormulaPackage Run(IDataProvider DP) {
			// The provider must be bound first, since the price series and the functions below
			// read from it.
			DataProvider = DP;
			FormulaData MID = MA(CLOSE,N);
			MID.Name = "MID";
			// The band is symmetric, so UPPER-LOWER is 2*P*STDP and BW does not depend on the
			// close.
			FormulaData UPPER = MID + P * STDP(CLOSE,N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE,N);
			LOWER.Name = "LOWER";
			FormulaData BW = (UPPER - LOWER)/MID;
			BW.Name = "BW";
			// Position of the close within the band: 0 at LOWER, 1 at UPPER, above 1 or below 0
			// outside it.
			FormulaData B = (C - LOWER)/(UPPER-LOWER);
			B.Name = "B";
			FormulaData BxBW = B * BW;
			BxBW.Name = "BxBW";
			BxBW.SetAttrs(" Color#0000FF");
			// Constant series that draw the 0.2, 0.3 and 0.4 reference levels across the chart.
			FormulaData LINE20 = 0.2;
			LINE20.SetAttrs(" Color#80FF80,width2");
			FormulaData LINE30 = 0.3;
			LINE30.SetAttrs(" Color#8080FF,width2");
			FormulaData LINE40 = 0.4;
			LINE40.SetAttrs(" Color#FF8080,width2");

			// Only the product and the three levels are drawn; MID, the bands, B and BW are
			// intermediates.
			return new FormulaPackage(new FormulaData[] {
				BxBW, LINE20, LINE30, LINE40
			});

		}
		public override string LongName {
			get { return "%B x BW for VIX";}
		}
		public override string Description {
			get { return "Welvalio Woodward's %B x Bandwidth indicator for VIX charts. It has 3 horizontal lines to mark the area as follows: Stay and Play at < 0.4 with Caution at 0.2-0.3 and Beware at 0.3-0.4"; }
		}
	}
	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class WB_BARSSINCE_ForceUp : FormulaBase { 
		public double N;
		public WB_BARSSINCE_ForceUp() {
			// Parameter whose value N is placed inside the formula text passed to FML.
			AddParam("N", "2", "1", "1000", "", FormulaParamType.Ignored);
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// The down signal is the second argument, so each down occurrence resets the count
			// started by an up occurrence.
			FormulaData BarsSinceForceUp = BARSSINCEWITHRESET(FML("Scan.WB_ForceUp(N)"),FML("Scan.WB_ForceDn(N)"));
			return new FormulaPackage(new FormulaData[] {
				BarsSinceForceUp
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return ""; }
		}
	}
	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class WB_BARSSINCE_ForceDn : FormulaBase { 
		public double N;
		public WB_BARSSINCE_ForceDn() {
			AddParam("N", "2", "1", "1000", "", FormulaParamType.Ignored);
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// Here the up signal is the reset, so the count runs only from the latest down signal.
			FormulaData BarsSinceForceDn = BARSSINCEWITHRESET(FML("Scan.WB_ForceDn(N)"),FML("Scan.WB_ForceUp(N)"));
			return new FormulaPackage(new FormulaData[] {
				BarsSinceForceDn
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return ""; }
		}
	}
	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class WB_BARSSINCE_BongoUp : FormulaBase { 
		public WB_BARSSINCE_BongoUp() {}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			FormulaData BarsSinceBongoUp = BARSSINCEWITHRESET(FML("Scan.WB_BongoUp(N)"),FML("Scan.WB_BongoDn(N)"));
			return new FormulaPackage(new FormulaData[] {
				BarsSinceBongoUp
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return ""; }
		}
	}
	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class WB_BARSSINCE_BongoDn : FormulaBase { 
		public WB_BARSSINCE_BongoDn() {}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			FormulaData BarsSinceBongoDn = BARSSINCEWITHRESET(FML("Scan.WB_BongoDn(N)"),FML("Scan.WB_BongoUp(N)"));
			return new FormulaPackage(new FormulaData[] {
				BarsSinceBongoDn
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return ""; }
		}
	}
	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class WB_BS_Bongo : FormulaBase { 
		public WB_BS_Bongo() {}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// BARSSINCE takes only one signal here, unlike the counters above.
			FormulaData BarsSinceBongo = BARSSINCE(FML("Scan.WB_BongoUp(N)"));
			return new FormulaPackage(new FormulaData[] {
				BarsSinceBongo
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return ""; }
		}
	}

	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class ForceIndexRibbon : FormulaBase { 
		public double FASTPERIOD;
		public double SLOWPERIOD;
		public ForceIndexRibbon() {
			AddParam("FASTPERIOD", "2", "1", "1000", "", FormulaParamType.Ignored);
			AddParam("SLOWPERIOD", "13", "1", "1000", "", FormulaParamType.Ignored);
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// Raw force is volume times the close's change from the prior bar; volume 1000 and a
			// rise from 50 to 51 give 1000.
			FormulaData FORCERAW = V*(C-REF(C,1));
			FORCERAW.Name = "RAW";
			// Smoothing the same raw series over two lookbacks gives the fast and slow views used
			// for the two bands.
			FormulaData FORCEFAST = EMA(FORCERAW,FASTPERIOD);
			FORCEFAST.Name = "FFI";
			FormulaData FORCESLOW = EMA(FORCERAW,SLOWPERIOD);
			FORCESLOW.Name = "SFI";
			// A zero value sets neither its up nor its down flag, so both can be 0 on the same
			// bar.
			FormulaData UPFAST = IF(FORCEFAST>0,1,0);
			UPFAST.Name = "FastUp";
			FormulaData DNFAST = IF(FORCEFAST<0,1,0);
			DNFAST.Name = "FastDn";
			FormulaData UPSLOW = IF(FORCESLOW>0,1,0);
			UPSLOW.Name = "SlowUp";
			FormulaData DNSLOW = IF(FORCESLOW<0,1,0);
			DNSLOW.Name = "SlowDn";
			// Each extended signal takes a flag and its opposite; the down variants swap the
			// arguments.
			FormulaData FASTFORCEUP = EXTENDSIGNAL(UPFAST,DNFAST);
			FASTFORCEUP.Name = "FastForceUp";
			FASTFORCEUP.SetAttrs("stickline");
			FormulaData FASTFORCEDN = EXTENDSIGNAL(DNFAST,UPFAST);
			FASTFORCEDN.Name = "FastForceDn";
			FASTFORCEDN.SetAttrs("stickline");
			FormulaData SLOWFORCEUP = EXTENDSIGNAL(UPSLOW,DNSLOW);
			SLOWFORCEUP.Name = "SlowForceUp";
			SLOWFORCEUP.SetAttrs("stickline");
			FormulaData SLOWFORCEDN = EXTENDSIGNAL(DNSLOW,UPSLOW);
			SLOWFORCEDN.Name = "SlowForceDn";
			SLOWFORCEDN.SetAttrs("stickline");
			// Fast signals fill between 1 and 2, the upper band, and slow signals fill between 0
			// and 1 below it.
			FormulaData FastPlotUp = FILLRGN(FASTFORCEUP,1,2);
			FastPlotUp.Name = "FastPlotUp";
			FastPlotUp.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData FastPlotDn = FILLRGN(FASTFORCEDN,1,2);
			FastPlotDn.Name = "FastPlotDn";
			FastPlotDn.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Constant series at 1 drawn as the divider between the two bands.
			FormulaData PlotMidline = 1;
			PlotMidline.Name = "PlotMidline";
			PlotMidline.SetAttrs("colorWhite");
			// Sets a horizontal line at 1, the same level as the divider.
			SETHLINE(new double[]{1});
			FormulaData SlowPlotUp = FILLRGN(SLOWFORCEUP,0,1);
			SlowPlotUp.Name = "SlowPlotUp";
			SlowPlotUp.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData SlowPlotDn = FILLRGN(SLOWFORCEDN,0,1);
			SlowPlotDn.Name = "SlowPlotDn";
			SlowPlotDn.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Labels are tied to the up regions so each name sits beside its band.
			FormulaData fastname = DRAWTEXTAXISY(FastPlotUp,"Fast Force",60);
			fastname.Name = "FastLabel";
			fastname.SetAttrs("ColorWhite,Font(Verdana, 8pt)");
			FormulaData slowname = DRAWTEXTAXISY(SlowPlotUp,"Slow Force",60);
			slowname.Name = "SlowLabel";
			slowname.SetAttrs("ColorWhite,Font(Verdana, 8pt)");

			// Only fills, the divider and labels are drawn; the raw and smoothed force series are
			// intermediates.
			return new FormulaPackage(new FormulaData[] {
				FastPlotUp, FastPlotDn, PlotMidline, SlowPlotUp, SlowPlotDn,
				fastname, slowname
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return ""; }
		}
	}
	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class BongoRibbon : FormulaBase { 
		public BongoRibbon() {}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// The suffix after # selects the cycle the named output is read at, so weekly and
			// daily values come from one formula.
			FormulaData ZZUP = FML(DP, "Bongo[BongoUp]#WEEK1");
			ZZUP.Name = "WeeklyUp";
			FormulaData ZZDN = FML(DP, "Bongo[BongoDn]#WEEK1");
			ZZDN.Name = "WeeklyDn";
			FormulaData ZUP = FML(DP, "Bongo[BongoUp]#DAY1");
			ZUP.Name = "DailyUp";
			FormulaData ZDN = FML(DP, "Bongo[BongoDn]#DAY1");
			ZDN.Name = "DailyDn";
			// Weekly signals occupy the upper band from 1 to 2, daily signals the lower band from
			// 0 to 1.
			FormulaData PlotZZUP = FILLRGN(ZZUP,1,2);
			PlotZZUP.Name = "PlotWeeklyUp";
			PlotZZUP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData PlotZZDN = FILLRGN(ZZDN,1,2);
			PlotZZDN.Name = "PlotWeeklyDn";
			PlotZZDN.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData PlotZUP = FILLRGN(ZUP,0,1);
			PlotZUP.Name = "PlotDailyUp";
			PlotZUP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData PlotZDN = FILLRGN(ZDN,0,1);
			PlotZDN.Name = "PlotDailyDn";
			PlotZDN.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData PlotMidline = 1;
			PlotMidline.Name = "PlotMidline";
			PlotMidline.SetAttrs("colorWhite");
			SETHLINE(new double[]{1});
			// Each label anchors to its up region, as in the force ribbon.
			FormulaData zzname = DRAWTEXTAXISY(PlotZZUP,"Weekly Bongo",60);
			zzname.Name = "WeeklyLabel";
			zzname.SetAttrs("ColorWhite,Font(Verdana, 8pt)");
			FormulaData name = DRAWTEXTAXISY(PlotZUP,"Daily Bongo",60);
			name.Name = "DailyLabel";
			name.SetAttrs("ColorWhite,Font(Verdana, 8pt)");

			return new FormulaPackage(new FormulaData[] {
				PlotZZUP, PlotZZDN, PlotZUP, PlotZDN, PlotMidline,
				zzname, name
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return ""; }
		}
	}
	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class HighJump : FormulaBase { 
		public HighJump() {}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			FormulaData STEVE17 = MA(C,17);
			STEVE17.Name = "MA17";
			FormulaData STEVE50 = MA(C,50);
			STEVE50.Name = "MA50";
			FormulaData STEVE200 = MA(C,200);
			STEVE200.Name = "MA200";
			// A high of 110 over a 17-bar average of 100 gives 10; a high below the average gives
			// a negative term.
			FormulaData STEVE17UP = (100*(H-STEVE17)/STEVE17);
			STEVE17UP.Name = "PCT17";
			FormulaData STEVE50UP = (100*(H-STEVE50)/STEVE50);
			STEVE50UP.Name = "PCT50";
			FormulaData STEVE200UP = (100*(H-STEVE200)/STEVE200);
			STEVE200UP.Name = "PCT200";
			// Equal-weight sum of the three percentages, so a high 10%, 5% and 2% above them gives
			// 17.
			FormulaData HIGHJUMP = STEVE17UP+STEVE50UP+STEVE200UP;
			HIGHJUMP.Name = "HighJump";
			// Rolling maximum of the sum over 200 bars, including the current bar.
			FormulaData HighHighJump = HHV(HIGHJUMP,200);
			HighHighJump.Name = "HH";

			return new FormulaPackage(new FormulaData[] {
				HIGHJUMP, HighHighJump
			});

		}
		public override string LongName {
			get { return "High Jump";}
		}
		public override string Description {
			get { return ""; }
		}
	}
	[UserCategoryAttribute("Woodward and Brown")][PanePlacement(Overlay=false)]
	public class HighJumpOscillator : FormulaBase { 
		public HighJumpOscillator() {}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// Repeats the HighJump calculation so this class needs no other formula.
			FormulaData STEVE17 = MA(C,17);
			STEVE17.Name = "MA17";
			FormulaData STEVE50 = MA(C,50);
			STEVE50.Name = "MA50";
			FormulaData STEVE200 = MA(C,200);
			STEVE200.Name = "MA200";
			FormulaData STEVE17UP = (100*(H-STEVE17)/STEVE17);
			STEVE17UP.Name = "PCT17";
			FormulaData STEVE50UP = (100*(H-STEVE50)/STEVE50);
			STEVE50UP.Name = "PCT50";
			FormulaData STEVE200UP = (100*(H-STEVE200)/STEVE200);
			STEVE200UP.Name = "PCT200";
			FormulaData HIGHJUMP = STEVE17UP+STEVE50UP+STEVE200UP;
			HIGHJUMP.Name = "HighJump";
			FormulaData HighHighJump = HHV(HIGHJUMP,200);
			HighHighJump.Name = "HH";
			// The reference is the maximum as of the prior bar, so a new extreme reads above 100:
			// a sum of 15 against a prior maximum of 12 gives 125.
			FormulaData OSC = 100*HIGHJUMP/REF(HighHighJump,1);
			OSC.Name = "OSC";

			return new FormulaPackage(new FormulaData[] {
				OSC
			});

		}
		public override string LongName {
			get { return "High Jump Oscillator";}
		}
		public override string Description {
			get { return ""; }
		}
	}

	[UserCategoryAttribute("Connors")][PanePlacement(Overlay=false)]
	public class ConnorsRSI : FormulaBase { 
		public double R1;
		public double R2;
		public double N;
		public ConnorsRSI() {
			// R1 is the price RSI period, R2 the streak RSI period and N the rank lookback.
			AddParam("R1", "3", "1", "1000", "", FormulaParamType.Ignored);
			AddParam("R2", "2", "1", "1000", "", FormulaParamType.Ignored);
			AddParam("N", "100", "1", "1000", "", FormulaParamType.Ignored);
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			FormulaData RSI3 = RSI(C,R1);
			RSI3.Name = "RSI3";
			// RSI is applied to the streak length series, not to price, so long runs of rising
			// closes push this high.
			FormulaData RSISTREAK = RSI(STREAK(C),R2);
			RSISTREAK.Name = "RSISTREAK";
			// Change relative to the prior close: 100 to 102 gives 2.
			FormulaData PCTCHG = 100 * (C - REF(C,1))/REF(C,1);
			PCTCHG.Name = "PCTCHG";
			// Ranks the current change against the changes in the lookback of N bars.
			FormulaData PRANK = PCTRANK(PCTCHG,N);
			PRANK.Name = "PRANK";
			// Equal-weight mean: components of 80, 60 and 40 give 60.
			FormulaData CONNORSRSI = (RSI3+RSISTREAK+PRANK)/3;
			CONNORSRSI.Name = "CONNORSRSI";

			return new FormulaPackage(new FormulaData[] {
				CONNORSRSI
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return "ConnorsRSI indicator"; }
		}
	}
	[UserCategoryAttribute("Connors")][PanePlacement(Overlay=false)]
	public class ConnorsRSI_Components : FormulaBase { 
		public double R1;
		public double R2;
		public double N;
		public ConnorsRSI_Components() {
			AddParam("R1", "3", "1", "1000", "", FormulaParamType.Ignored);
			AddParam("R2", "2", "1", "1000", "", FormulaParamType.Ignored);
			AddParam("N", "100", "1", "1000", "", FormulaParamType.Ignored);
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			FormulaData RSI3 = RSI(C,R1);
			RSI3.Name = "RSI3";
			FormulaData RSISTREAK = RSI(STREAK(C),R2);
			RSISTREAK.Name = "RSISTREAK";
			FormulaData PCTCHG = 100 * (C - REF(C,1))/REF(C,1);
			PCTCHG.Name = "PCTCHG";
			FormulaData PRANK = PCTRANK(PCTCHG,N);
			PRANK.Name = "PRANK";
			FormulaData CONNORSRSI = (RSI3+RSISTREAK+PRANK)/3;
			CONNORSRSI.Name = "CONNORSRSI";

			// The raw percent change is returned too; it is not on the same scale as the other
			// four series.
			return new FormulaPackage(new FormulaData[] {
				RSI3, RSISTREAK, PCTCHG, PRANK, CONNORSRSI
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return "ConnorsRSI indicator"; }
		}
	}
	[UserCategoryAttribute("Connors")][PanePlacement(Overlay=false)]
	public class PctChgRANK : FormulaBase { 
		public double N;
		public PctChgRANK() {
			AddParam("N", "100", "1", "1000", "", FormulaParamType.Ignored);
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// The same change formula as in the composite, so the two rank series match for the
			// same N.
			FormulaData PCTCHG = 100 * (C - REF(C,1))/REF(C,1);
			PCTCHG.Name = "PCTCHG";
			FormulaData PRANK = PCTRANK(PCTCHG,N);
			PRANK.Name = "PRANK";

			return new FormulaPackage(new FormulaData[] {
				PRANK
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return "The 1 day percentage change rank of the current bar compared to N previous bars"; }
		}
	}
	[UserCategoryAttribute("Connors")][PanePlacement(Overlay=false)]
	public class StreakC : FormulaBase { 
		public StreakC() {}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// No Name is set, unlike the series in the other classes.
			FormulaData STREAKVAL = STREAK(C);

			return new FormulaPackage(new FormulaData[] {
				STREAKVAL
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return "Indicator that shows th number of bars that current streak has run. A streak is defined as a consecutive higher or lower closes. A negative value indicates a downstreak, a positive value indicates an upstreak, 0 indicates that the close price of this bar is the same as the close price of the prior bar."; }
		}
	}
	[UserCategoryAttribute("Connors")][PanePlacement(Overlay=false)]
	public class RSIStreakC : FormulaBase { 
		public double N;
		public RSIStreakC() {
			AddParam("N", "2", "1", "1000", "", FormulaParamType.Ignored);
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			PANE("SUB");
			// RSI of the streak series; with the same period this matches the composite's streak
			// component.
			FormulaData STREAKVAL = RSI(STREAK(C),N);
			STREAKVAL.Name = "RSISTREAK";

			return new FormulaPackage(new FormulaData[] {
				STREAKVAL
			});

		}
		public override string LongName {
			get { return "";}
		}
		public override string Description {
			get { return "The N Period RSI of the streak of higher or lower close prices."; }
		}
	}

}
