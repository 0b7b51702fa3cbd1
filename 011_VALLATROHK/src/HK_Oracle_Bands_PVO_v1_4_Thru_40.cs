/*
 * Plots ten flags, one per pair of EMA(V, ·) series, as filled strips between eleven fixed
 * horizontal band lines, and plots a count of those flags as a line. Each ratio compares an EMA
 * with one whose period is 4 longer; the periods step by 4, from 4 up to 44. Each ratio becomes a
 * 0/1 flag. The flags are summed into a 0–100 Total with an MA(Total,3) companion, and each flag
 * also picks the orientation of its own strip. Run builds every series in one pass from the data
 * provider it receives.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PVO_v1_4_Thru_40 : FormulaBase
	{
		public HK_Oracle_Bands_PVO_v1_4_Thru_40()
		{
		}
		
		#region Overrides
		
		/// <summary>
		/// DataProvider is set before anything else because every EMA(V, ·) call below reads from
		/// it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			
			DataProvider = DP;
			
			// Each ratio is (EMA(V,p) - EMA(V,p+4)) / EMA(V,p) * 100, where p = 4 × (suffix / 5).
			// PVO5 uses 4 and 8, and PVO50 uses 40 and 44. The sign is negative only when the
			// shorter-period EMA is below the longer one.
			FormulaData PVO5 = (EMA(V,4)-EMA(V,8))/EMA(V,4)*100; PVO5.Name="PVO5";
			FormulaData PVO10 = (EMA(V,8)-EMA(V,12))/EMA(V,8)*100; PVO10.Name="PVO10";
			FormulaData PVO15 = (EMA(V,12)-EMA(V,16))/EMA(V,12)*100; PVO15.Name="PVO15";
			FormulaData PVO20 = (EMA(V,16)-EMA(V,20))/EMA(V,16)*100; PVO20.Name="PVO20";
			FormulaData PVO25 = (EMA(V,20)-EMA(V,24))/EMA(V,20)*100; PVO25.Name="PVO25";
			FormulaData PVO30 = (EMA(V,24)-EMA(V,28))/EMA(V,24)*100; PVO30.Name="PVO30";
			FormulaData PVO35 = (EMA(V,28)-EMA(V,32))/EMA(V,28)*100; PVO35.Name="PVO35";
			FormulaData PVO40 = (EMA(V,32)-EMA(V,36))/EMA(V,32)*100; PVO40.Name="PVO40";
			FormulaData PVO45 = (EMA(V,36)-EMA(V,40))/EMA(V,36)*100; PVO45.Name="PVO45";
			FormulaData PVO50 = (EMA(V,40)-EMA(V,44))/EMA(V,40)*100; PVO50.Name="PVO50";
			
			// These constants fix the band geometry. BandWidth = (110 - 0) / 11 = 10, so
			// band1..band11 run 100, 90, …, 10, 0. That gives eleven lines bounding ten strips of
			// height 10, one strip per flag. The value of width must stay nonzero.
			FormulaData width=11; width.Name="width";
			FormulaData lowest=0; lowest.Name="lowest";
			FormulaData highest=110; highest.Name="highest";
			FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";
			// Each band is derived from the one above it by subtracting BandWidth. Changing
			// highest, lowest or width therefore moves all eleven lines together.
			FormulaData band1=highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2=band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3=band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4=band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5=band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6=band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7=band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8=band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9=band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10=band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11=band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
				
			// A flag is 1 when its ratio is negative and 0 when the ratio is zero or positive.
			FormulaData A5=IF(PVO5 >= 0,0,1); A5.Name="A5";
			FormulaData A10=IF(PVO10 >= 0,0,1); A10.Name="A10";
			FormulaData A15=IF(PVO15 >= 0,0,1); A15.Name="A15";
			FormulaData A20=IF(PVO20 >= 0,0,1); A20.Name="A20";
			FormulaData A25=IF(PVO25 >= 0,0,1); A25.Name="A25";
			FormulaData A30=IF(PVO30 >= 0,0,1); A30.Name="A30";
			FormulaData A35=IF(PVO35 >= 0,0,1); A35.Name="A35";
			FormulaData A40=IF(PVO40 >= 0,0,1); A40.Name="A40";
			FormulaData A45=IF(PVO45 >= 0,0,1); A45.Name="A45";
			FormulaData A50=IF(PVO50 >= 0,0,1); A50.Name="A50";
			// Total is the number of negative ratios times 10. It therefore ranges 0–100, the same
			// span as the bands; for example, three negative ratios give 30.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
			// TotalA is MA(Total,3), drawn in red so it can be told apart from the black Total
			// line.
			FormulaData TotalA = MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
			
			// The A50 strip lies between band1 (100) and band2 (90). When A50 is 1, track1 is 100
			// and track2 is 90; when A50 is 0, the two are swapped. The two FILLRGN calls use
			// complementary conditions on the same two tracks. So on any bar exactly one of the
			// two brushes fills this strip.
			FormulaData track1AR50=IF(A50 == 1, band1,band2); track1AR50.Name="track1_AR50"; track1AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2AR50=IF(A50 == 1, band2,band1); track2AR50.Name="track2_AR50"; track2AR50.SetAttrs("width2,ColorBlack");
			FormulaData AR50GreenRed=FILLRGN(A50 == 1, track1AR50,track2AR50);AR50GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR50RedGreen=FILLRGN(A50 == 0, track1AR50,track2AR50);AR50RedGreen.SetAttrs("Brush#70800000");
			
			// The same pattern shifts down one band for each flag. A45 uses band2–band3 (90 to
			// 80), A40 uses band3–band4, and so on. The higher-suffix, longer-period ratios
			// therefore sit higher on the chart.
			FormulaData track1AR45=IF(A45 == 1, band2,band3); track1AR45.Name="track1_AR45"; track1AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2AR45=IF(A45 == 1, band3,band2); track2AR45.Name="track2_AR45"; track2AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45GreenRed=FILLRGN(A45 == 1, track1AR45,track2AR45);AR45GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR45RedGreen=FILLRGN(A45 == 0, track1AR45,track2AR45);AR45RedGreen.SetAttrs("Brush#70800000");
			
			FormulaData track1AR40=IF(A40 == 1, band3,band4); track1AR40.Name="track1_AR40"; track1AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2AR40=IF(A40 == 1, band4,band3); track2AR40.Name="track2_AR40"; track2AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40GreenRed=FILLRGN(A40 == 1, track1AR40,track2AR40);AR40GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR40RedGreen=FILLRGN(A40 == 0, track1AR40,track2AR40);AR40RedGreen.SetAttrs("Brush#70800000");
			
			FormulaData track1AR35=IF(A35 == 1, band4,band5); track1AR35.Name="track1_AR35"; track1AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2AR35=IF(A35 == 1, band5,band4); track2AR35.Name="track2_AR35"; track2AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35GreenRed=FILLRGN(A35 == 1, track1AR35,track2AR35);AR35GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR35RedGreen=FILLRGN(A35 == 0, track1AR35,track2AR35);AR35RedGreen.SetAttrs("Brush#70800000");
			
			// A30 takes the strip from band5 (60) to band6 (50), at the middle of the band stack.
			FormulaData track1AR30=IF(A30 == 1, band5,band6); track1AR30.Name="track1_AR30"; track1AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2AR30=IF(A30 == 1, band6,band5); track2AR30.Name="track2_AR30"; track2AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30GreenRed=FILLRGN(A30 == 1, track1AR30,track2AR30);AR30GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR30RedGreen=FILLRGN(A30 == 0, track1AR30,track2AR30);AR30RedGreen.SetAttrs("Brush#70800000");
			
			FormulaData track1AR25=IF(A25 == 1, band6,band7); track1AR25.Name="track1_AR25"; track1AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2AR25=IF(A25 == 1, band7,band6); track2AR25.Name="track2_AR25"; track2AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25GreenRed=FILLRGN(A25 == 1, track1AR25,track2AR25);AR25GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR25RedGreen=FILLRGN(A25 == 0, track1AR25,track2AR25);AR25RedGreen.SetAttrs("Brush#70800000");
			
			FormulaData track1AR20=IF(A20 == 1, band7,band8); track1AR20.Name="track1_AR20"; track1AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2AR20=IF(A20 == 1, band8,band7); track2AR20.Name="track2_AR20"; track2AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20GreenRed=FILLRGN(A20 == 1, track1AR20,track2AR20);AR20GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR20RedGreen=FILLRGN(A20 == 0, track1AR20,track2AR20);AR20RedGreen.SetAttrs("Brush#70800000");
			
			FormulaData track1AR15=IF(A15 == 1, band8,band9); track1AR15.Name="track1_AR15"; track1AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2AR15=IF(A15 == 1, band9,band8); track2AR15.Name="track2_AR15"; track2AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15GreenRed=FILLRGN(A15 == 1, track1AR15,track2AR15);AR15GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR15RedGreen=FILLRGN(A15 == 0, track1AR15,track2AR15);AR15RedGreen.SetAttrs("Brush#70800000");
			
			// A10 uses band9 (20) to band10 (10). If this line's band choice changes, the three
			// lines after it must change too, or the fills will not match the tracks.
			FormulaData track1AR10=IF(A10 == 1, band9,band10); track1AR10.Name="track1_AR10"; track1AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2AR10=IF(A10 == 1, band10,band9); track2AR10.Name="track2_AR10";  track2AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10GreenRed=FILLRGN(A10 == 1, track1AR10,track2AR10);AR10GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR10RedGreen=FILLRGN(A10 == 0, track1AR10,track2AR10);AR10RedGreen.SetAttrs("Brush#70800000");
			
			// A5, built on the shortest periods (4 and 8), takes the bottom strip from band10 (10)
			// to band11 (0).
			FormulaData track1AR5=IF(A5 == 1, band10,band11); track1AR5.Name="track1_AR5"; track1AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2AR5=IF(A5 == 1, band11,band10); track2AR5.Name="track2_AR5";  track2AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5GreenRed=FILLRGN(A5 == 1, track1AR5,track2AR5);AR5GreenRed.SetAttrs("Brush#70008000");
			FormulaData AR5RedGreen=FILLRGN(A5 == 0, track1AR5,track2AR5);AR5RedGreen.SetAttrs("Brush#70800000");
			
			// Text is hidden for all twenty track series, as their values only serve as strip
			// edges. The calls leave Total and TotalA unchanged.
			SETTEXTVISIBLE(track1AR5, false);
			SETTEXTVISIBLE(track2AR5, false);
			SETTEXTVISIBLE(track1AR10, false);
			SETTEXTVISIBLE(track2AR10, false);
			SETTEXTVISIBLE(track1AR15, false);
			SETTEXTVISIBLE(track2AR15, false);
			SETTEXTVISIBLE(track1AR20, false);
			SETTEXTVISIBLE(track2AR20, false);
			SETTEXTVISIBLE(track1AR25, false);
			SETTEXTVISIBLE(track2AR25, false);
			SETTEXTVISIBLE(track1AR30, false);
			SETTEXTVISIBLE(track2AR30, false);
			SETTEXTVISIBLE(track1AR35, false);
			SETTEXTVISIBLE(track2AR35, false);
			SETTEXTVISIBLE(track1AR40, false);
			SETTEXTVISIBLE(track2AR40, false);
			SETTEXTVISIBLE(track1AR45, false);
			SETTEXTVISIBLE(track2AR45, false);
			SETTEXTVISIBLE(track1AR50, false);
			SETTEXTVISIBLE(track2AR50, false);
			
			// The package order is Total and TotalA first, then for each flag from A50 down to A5:
			// track1, track2 and the two fills. Any new series must be added here or it will not
			// be returned.
			return new FormulaPackage(new FormulaData[] {
			Total, TotalA, track1AR50, track2AR50, AR50GreenRed, AR50RedGreen, track1AR45,
			track2AR45, AR45GreenRed, AR45RedGreen, track1AR40, track2AR40, AR40GreenRed,
			AR40RedGreen, track1AR35, track2AR35, AR35GreenRed, AR35RedGreen, track1AR30,
			track2AR30, AR30GreenRed, AR30RedGreen, track1AR25, track2AR25, AR25GreenRed,
			AR25RedGreen, track1AR20, track2AR20, AR20GreenRed, AR20RedGreen, track1AR15,
			track2AR15, AR15GreenRed, AR15RedGreen, track1AR10, track2AR10, AR10GreenRed,
			AR10RedGreen, track1AR5, track2AR5, AR5GreenRed, AR5RedGreen}, "");
		}
		
		/// <summary>
		/// This name and the empty Description are the only text the formula exposes besides its
		/// series names.
		/// </summary>
		public override string LongName {
			get { return "Bands"; }
		}
		
		public override string Description {
			get { return ""; }
		}
		#endregion
		
	}
}
