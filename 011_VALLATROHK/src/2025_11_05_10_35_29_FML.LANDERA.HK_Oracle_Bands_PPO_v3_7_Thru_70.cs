/*
 * Builds a ten-row chart panel from closing prices. For each of ten pairs of exponential averages
 * seven bars apart (7/14 through 70/77), a percentage gap is compared with its own exponential
 * average. Each row gets a flag of 1 when the gap is at or above that average, and 0 otherwise.
 * Run builds every series in one pass and returns the output ones in a FormulaPackage. The flags
 * are summed into a 0–100 Total with a 3-bar average, and each flag also picks one of two fills
 * for its own fixed 10-unit strip, with the longest pair at the top.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Windows;
using JalveVel.Edge;
using System.ComponentModel;


#region User Category
//<UserCategory>HK</UserCategory>
#endregion
#region Formula Type
//<FormulaType>Script</FormulaType>
#endregion

namespace VALLATRO.HK
{
	/// <summary>
	/// A single formula class whose whole result comes from Run. The two overridden properties at
	/// the end only supply the display name and an empty description.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v3_7_Thru_70 : FormulaBase{

		public HK_Oracle_Bands_PPO_v3_7_Thru_70() {
		}

		/// <summary>
		/// DataProvider is assigned before any series is built, so the CLOSE and EMA calls that
		/// follow work on the provider passed in. Every later step is a whole-series expression, so
		/// the statements must stay in dependency order: each PPO before its M, then the flags,
		/// then the tracks and fills.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			// Each PPO is the gap between a faster and a slower EMA of CLOSE, as a percent of the
			// slower one. For example, EMA7 = 102 and EMA14 = 100 gives (102-100)/100*100 = 2. The
			// slower period of one pair is the faster period of the next.
			FormulaData PPO5 = (EMA(CLOSE,7)-EMA(CLOSE,14))/EMA(CLOSE,14)*100; PPO5.Name="PPO5";
			// The smoothing period of the matching M series starts at 3 for the first pair. It
			// then runs 7, 14, … up to 63 for the tenth, so longer pairs are compared with slower
			// signals.
			FormulaData M5 = EMA(PPO5,3); M5.Name="M5";
			FormulaData PPO10 = (EMA(CLOSE,14)-EMA(CLOSE,21))/EMA(CLOSE,21)*100; PPO10.Name="PPO10";
			FormulaData M10 = EMA(PPO10,7); M10.Name="M10";
			FormulaData PPO15 = (EMA(CLOSE,21)-EMA(CLOSE,28))/EMA(CLOSE,28)*100; PPO15.Name="PPO15";
			FormulaData M15 = EMA(PPO15,14); M15.Name="M15";
			FormulaData PPO20 = (EMA(CLOSE,28)-EMA(CLOSE,35))/EMA(CLOSE,35)*100; PPO20.Name="PPO20";
			FormulaData M20 = EMA(PPO20,21); M20.Name="M20";
			FormulaData PPO25 = (EMA(CLOSE,35)-EMA(CLOSE,42))/EMA(CLOSE,42)*100; PPO25.Name="PPO25";
			FormulaData M25 = EMA(PPO25,28); M25.Name="M25";
			FormulaData PPO30 = (EMA(CLOSE,42)-EMA(CLOSE,49))/EMA(CLOSE,49)*100; PPO30.Name="PPO30";
			FormulaData M30 = EMA(PPO30,35); M30.Name="M30";
			FormulaData PPO35 = (EMA(CLOSE,49)-EMA(CLOSE,56))/EMA(CLOSE,56)*100; PPO35.Name="PPO35";
			FormulaData M35 = EMA(PPO35,42); M35.Name="M35";
			FormulaData PPO40 = (EMA(CLOSE,56)-EMA(CLOSE,63))/EMA(CLOSE,63)*100; PPO40.Name="PPO40";
			FormulaData M40 = EMA(PPO40,49); M40.Name="M40";
			FormulaData PPO45 = (EMA(CLOSE,63)-EMA(CLOSE,70))/EMA(CLOSE,70)*100; PPO45.Name="PPO45";
			FormulaData M45 = EMA(PPO45,56); M45.Name="M45";
			FormulaData PPO50 = (EMA(CLOSE,70)-EMA(CLOSE,77))/EMA(CLOSE,77)*100; PPO50.Name="PPO50";
			FormulaData M50 = EMA(PPO50,63); M50.Name="M50";
			// These constants fix the band grid: BandWidth = (110-0)/11 = 10. That gives band1 =
			// 100, band2 = 90, down to band11 = 0, so the ten strips between adjacent bands each
			// span 10 units.
			FormulaData width = 11; width.Name = "width"; 
			FormulaData lowest = 0; lowest.Name = "lowest"; 
			FormulaData highest = 110; highest.Name = "highest"; 
			FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth"; 
			FormulaData band1 = highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
			// Each flag is 1 when the PPO is at or above its M, including the case where they are
			// equal, and 0 below it. Only these ten 0/1 values feed the Total and the fills.
			FormulaData A5 = IF(PPO5>=M5,1,0); A5.Name = "A5"; 
			FormulaData A10 = IF(PPO10>=M10,1,0); A10.Name = "A10"; 
			FormulaData A15 = IF(PPO15>=M15,1,0); A15.Name = "A15"; 
			FormulaData A20 = IF(PPO20>=M20,1,0); A20.Name = "A20"; 
			FormulaData A25 = IF(PPO25>=M25,1,0); A25.Name = "A25"; 
			FormulaData A30 = IF(PPO30>=M30,1,0); A30.Name = "A30"; 
			FormulaData A35 = IF(PPO35>=M35,1,0); A35.Name = "A35"; 
			FormulaData A40 = IF(PPO40>=M40,1,0); A40.Name = "A40"; 
			FormulaData A45 = IF(PPO45>=M45,1,0); A45.Name = "A45"; 
			FormulaData A50 = IF(PPO50>=M50,1,0); A50.Name = "A50"; 
			// The flag sum is scaled so that the Total lands on the same 0–100 grid as the bands.
			// For example, seven flags at 1 give 7*10 = 70, and all ten give 100.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a 3-bar moving average of Total. For example, Totals of 60, 70 and 80 give
			// 70. It can fall between the 10-unit steps that Total always takes.
			FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// The top row, driven by the longest pair, sits between band1 (100) and band2 (90).
			// Both tracks always hold those same two values, and the flag only swaps their order.
			// A50 = 1 gives track1 = 100 and track2 = 90, while A50 = 0 gives 90 and 100.
			FormulaData track1_AR50 = IF(A50==1,band1,band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50==1,band2,band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two FILLRGN conditions, A50 == 1 and A50 == 0, cannot both hold on a bar. So on
			// every bar exactly one of the two brushes fills the same 90–100 strip. The same
			// pattern repeats for each row below.
			FormulaData FillB_AR50 = FILLRGN(A50==1,track1_AR50,track2_AR50); FillB_AR50.SetAttrs("Brush#70008000");
			FormulaData Fill_AR50 = FILLRGN(A50==0,track1_AR50,track2_AR50); Fill_AR50.SetAttrs("Brush#70800000");
			FormulaData track1_AR45 = IF(A45==1,band2,band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45==1,band3,band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR45 = FILLRGN(A45==1,track1_AR45,track2_AR45); FillB_AR45.SetAttrs("Brush#70008000");
			FormulaData Fill_AR45 = FILLRGN(A45==0,track1_AR45,track2_AR45); Fill_AR45.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(A40==1,band3,band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40==1,band4,band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR40 = FILLRGN(A40==1,track1_AR40,track2_AR40); FillB_AR40.SetAttrs("Brush#70008000");
			FormulaData Fill_AR40 = FILLRGN(A40==0,track1_AR40,track2_AR40); Fill_AR40.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(A35==1,band4,band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35==1,band5,band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR35 = FILLRGN(A35==1,track1_AR35,track2_AR35); FillB_AR35.SetAttrs("Brush#70008000");
			FormulaData Fill_AR35 = FILLRGN(A35==0,track1_AR35,track2_AR35); Fill_AR35.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(A30==1,band5,band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30==1,band6,band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR30 = FILLRGN(A30==1,track1_AR30,track2_AR30); FillB_AR30.SetAttrs("Brush#70008000");
			FormulaData Fill_AR30 = FILLRGN(A30==0,track1_AR30,track2_AR30); Fill_AR30.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(A25==1,band6,band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25==1,band7,band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR25 = FILLRGN(A25==1,track1_AR25,track2_AR25); FillB_AR25.SetAttrs("Brush#70008000");
			FormulaData Fill_AR25 = FILLRGN(A25==0,track1_AR25,track2_AR25); Fill_AR25.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(A20==1,band7,band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20==1,band8,band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20); FillB_AR20.SetAttrs("Brush#70008000");
			FormulaData Fill_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20); Fill_AR20.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(A15==1,band8,band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15==1,band9,band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15); FillB_AR15.SetAttrs("Brush#70008000");
			FormulaData Fill_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15); Fill_AR15.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(A10==1,band9,band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10==1,band10,band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10); FillB_AR10.SetAttrs("Brush#70008000");
			FormulaData Fill_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10); Fill_AR10.SetAttrs("Brush#70800000");
			// The bottom row, driven by the shortest pair, uses the lowest strip, band10 (10) to
			// band11 (0). Row order therefore runs from the longest pair at the top to the
			// shortest at the bottom.
			FormulaData track1_AR5 = IF(A5==1,band10,band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1,band11,band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FillB_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5); FillB_AR5.SetAttrs("Brush#70008000");
			FormulaData Fill_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5); Fill_AR5.SetAttrs("Brush#70800000");
			// False is passed to SETTEXTVISIBLE for all twenty track series. Total and TotalA are
			// not passed here.
			SETTEXTVISIBLE(track1_AR5,false); SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR10,false); SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR15,false); SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR20,false); SETTEXTVISIBLE(track2_AR20,false);
			SETTEXTVISIBLE(track1_AR25,false); SETTEXTVISIBLE(track2_AR25,false);
			SETTEXTVISIBLE(track1_AR30,false); SETTEXTVISIBLE(track2_AR30,false);
			SETTEXTVISIBLE(track1_AR35,false); SETTEXTVISIBLE(track2_AR35,false);
			SETTEXTVISIBLE(track1_AR40,false); SETTEXTVISIBLE(track2_AR40,false);
			SETTEXTVISIBLE(track1_AR45,false); SETTEXTVISIBLE(track2_AR45,false);
			SETTEXTVISIBLE(track1_AR50,false); SETTEXTVISIBLE(track2_AR50,false);
			// Output order is Total and TotalA first, then for each row from top to bottom its two
			// tracks followed by its two fills. The widths, bands, PPO, M and flag series are not
			// in the package and only feed these outputs.
			return new FormulaPackage(new [] {Total, TotalA, track1_AR50, track2_AR50, FillB_AR50, Fill_AR50, track1_AR45, track2_AR45, FillB_AR45, Fill_AR45, track1_AR40, track2_AR40, FillB_AR40, Fill_AR40, track1_AR35, track2_AR35, FillB_AR35, Fill_AR35, track1_AR30, track2_AR30, FillB_AR30, Fill_AR30, track1_AR25, track2_AR25, FillB_AR25, Fill_AR25, track1_AR20, track2_AR20, FillB_AR20, Fill_AR20, track1_AR15, track2_AR15, FillB_AR15, Fill_AR15, track1_AR10, track2_AR10, FillB_AR10, Fill_AR10, track1_AR5, track2_AR5, FillB_AR5, Fill_AR5}, "");
		}

		#region Inherited Properties
		/// <summary>
		/// The display name is "Bands", and the description is an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; }}
		public override string Description { get {return ""; } }
		#endregion
	}
}
