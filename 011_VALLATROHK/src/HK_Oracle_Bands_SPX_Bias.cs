/*
 * Draws a market-breadth style panel from one symbol's closing prices, $SPX by default. Run
 * fetches the closes and computes the percent bias against ten moving averages of 5 to 50 bars.
 * Each bias becomes a 0/1 flag for whether the close is at or above that average. The flags are
 * summed into a 0–100 score with a 3-bar smoothed copy. Each flag also paints its own horizontal
 * strip, one colour when set and another when clear, so the ten periods stack from 50 bars at the
 * top to 5 bars at the bottom.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_SPX_Bias : FormulaBase
	{
		/// <summary>
		/// Symbol whose closes drive every series; the platform fills it from the "SYM" parameter
		/// registered in the constructor, so the empty initial value is replaced by the parameter
		/// value.
		/// </summary>
		public String SYM="";

		/// <summary>
		/// Registers SYM as a stock-type parameter with default "$SPX"; the name must match the
		/// field name for the value to reach SYM.
		/// </summary>
		public HK_Oracle_Bands_SPX_Bias() //* 构造函数用来设置参数 */
		{		
			AddParam("SYM", "$SPX","","","",FormulaParamType.STOCK);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider must be stored before FML is called, because the close series below is
			// read through it.
			DataProvider= DP;
			// Closing-price series ("C") of the chosen symbol; every later series is derived from
			// this one.
			FormulaData SCl = FML(SYM,"C"); SCl.Name = "SCl";
			// Bias is the percent gap between the close and its n-bar average, e.g. close 105 over
			// an average of 100 gives (105-100)/100*100 = 5. The same formula repeats for each
			// period from 5 to 50 in steps of 5.
			FormulaData BIAS5 = ((SCl-MA(SCl,5))/MA(SCl,5)*100); BIAS5.Name = "BIAS5";
			FormulaData BIAS10 = ((SCl-MA(SCl,10))/MA(SCl,10)*100); BIAS10.Name = "BIAS10";
			FormulaData BIAS15 = ((SCl-MA(SCl,15))/MA(SCl,15)*100); BIAS15.Name = "BIAS15";
			FormulaData BIAS20 = ((SCl-MA(SCl,20))/MA(SCl,20)*100); BIAS20.Name = "BIAS20";
			FormulaData BIAS25 = ((SCl-MA(SCl,25))/MA(SCl,25)*100); BIAS25.Name = "BIAS25";
			FormulaData BIAS30 = ((SCl-MA(SCl,30))/MA(SCl,30)*100); BIAS30.Name = "BIAS30";
			FormulaData BIAS35 = ((SCl-MA(SCl,35))/MA(SCl,35)*100); BIAS35.Name = "BIAS35";
			FormulaData BIAS40 = ((SCl-MA(SCl,40))/MA(SCl,40)*100); BIAS40.Name = "BIAS40";
			FormulaData BIAS45 = ((SCl-MA(SCl,45))/MA(SCl,45)*100); BIAS45.Name = "BIAS45";
			FormulaData BIAS50 = ((SCl-MA(SCl,50))/MA(SCl,50)*100); BIAS50.Name = "BIAS50";
			// Constant series that lay out the strip grid: an 110-point range split into 11 equal
			// slots.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// BandWidth = (110-0)/11 = 10, so the bands below fall at 100, 90, 80 and so on down
			// to band11 = 0.
			FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
			// Each band steps one BandWidth below the previous one, so adjacent bands bound a
			// 10-point slot; band1..band2 is 100–90 and band10..band11 is 10–0.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");
			// Flag is 1 when the close is at or above the 5-bar average; a bias of exactly 0
			// counts as 1.
			FormulaData A5 = IF(BIAS5 >= 0 ,1,0); A5.Name = "A5";
			FormulaData A10 = IF(BIAS10 >= 0,1,0); A10.Name = "A10";
			FormulaData A15 = IF(BIAS15 >= 0,1,0); A15.Name = "A15";
			FormulaData A20 = IF(BIAS20 >= 0,1,0); A20.Name = "A20";
			FormulaData A25 = IF(BIAS25 >= 0,1,0); A25.Name = "A25";
			FormulaData A30 = IF(BIAS30 >= 0,1,0); A30.Name = "A30";
			FormulaData A35 = IF(BIAS35 >= 0,1,0); A35.Name = "A35";
			FormulaData A40 = IF(BIAS40 >= 0,1,0); A40.Name = "A40";
			FormulaData A45 = IF(BIAS45 >= 0,1,0); A45.Name = "A45";
			FormulaData A50 = IF(BIAS50 >= 0,1,0); A50.Name = "A50";
			// Counts the set flags and scales by 10, so the score runs 0–100 in steps of 10 and
			// lines up with the band grid. For example, 7 of 10 flags set gives 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) *10; Total.Name = "Total";Total.SetAttrs("width2,ColorBlack");
			// Three-bar moving average of the score, drawn in red to smooth the step changes.
			FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
			// The 50-bar flag owns the top slot (band1 = 100 to band2 = 90). The two tracks swap
			// which band they follow depending on the flag, but both still bound the same slot.
			FormulaData track1_AR50 = IF(A50==1,band1, band2); track1_AR50.Name = "track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50==1,band2, band1); track2_AR50.Name = "track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills the slot between the two tracks on bars where the flag is 1. The next line
			// fills the same slot with the other brush where the flag is 0, so every bar gets one
			// of the two colours.
			FormulaData fillUp_AR50 = FILLRGN(A50==1 , track1_AR50, track2_AR50);fillUp_AR50.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR50 = FILLRGN(A50==0 , track1_AR50, track2_AR50);fillDown_AR50.SetAttrs("Brush#70800000");
			// Same pattern one slot lower for each shorter period: 45 bars uses 90–80, continuing
			// down to 5 bars at 10–0.
			FormulaData track1_AR45 = IF(A45==1,band2, band3); track1_AR45.Name = "track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45==1,band3, band2); track2_AR45.Name = "track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR45 = FILLRGN(A45==1 , track1_AR45, track2_AR45);fillUp_AR45.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR45 = FILLRGN(A45==0 , track1_AR45, track2_AR45);fillDown_AR45.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(A40==1,band3, band4); track1_AR40.Name = "track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40==1,band4, band3); track2_AR40.Name = "track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR40 = FILLRGN(A40==1 , track1_AR40, track2_AR40);fillUp_AR40.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR40 = FILLRGN(A40==0 , track1_AR40, track2_AR40);fillDown_AR40.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(A35==1,band4, band5); track1_AR35.Name = "track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35==1,band5, band4); track2_AR35.Name = "track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR35 = FILLRGN(A35==1 , track1_AR35, track2_AR35);fillUp_AR35.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR35 = FILLRGN(A35==0 , track1_AR35, track2_AR35);fillDown_AR35.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(A30==1,band5, band6); track1_AR30.Name = "track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30==1,band6, band5); track2_AR30.Name = "track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR30 = FILLRGN(A30==1 , track1_AR30, track2_AR30);fillUp_AR30.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR30 = FILLRGN(A30==0 , track1_AR30, track2_AR30);fillDown_AR30.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(A25==1,band6, band7); track1_AR25.Name = "track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25==1,band7, band6); track2_AR25.Name = "track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR25 = FILLRGN(A25==1 , track1_AR25, track2_AR25);fillUp_AR25.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR25 = FILLRGN(A25==0 , track1_AR25, track2_AR25);fillDown_AR25.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(A20==1,band7, band8); track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20==1,band8, band7); track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR20 = FILLRGN(A20==1 , track1_AR20, track2_AR20);fillUp_AR20.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR20 = FILLRGN(A20==0 , track1_AR20, track2_AR20);fillDown_AR20.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(A15==1,band8, band9); track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15==1,band9, band8); track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR15 = FILLRGN(A15==1 , track1_AR15, track2_AR15);fillUp_AR15.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR15 = FILLRGN(A15==0 , track1_AR15, track2_AR15);fillDown_AR15.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(A10==1,band9, band10); track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10==1,band10, band9); track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR10 = FILLRGN(A10==1 , track1_AR10, track2_AR10);fillUp_AR10.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR10 = FILLRGN(A10==0 , track1_AR10, track2_AR10);fillDown_AR10.SetAttrs("Brush#70800000");
			FormulaData track1_AR5 = IF(A5==1,band10, band11); track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1,band11, band10); track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillUp_AR5 = FILLRGN(A5==1 , track1_AR5, track2_AR5);fillUp_AR5.SetAttrs("Brush#70008000");
			FormulaData fillDown_AR5 = FILLRGN(A5==0 , track1_AR5, track2_AR5);fillDown_AR5.SetAttrs("Brush#70800000");
			// Hides the text labels of all twenty track series so only the Total and TotalA values
			// appear as text.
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
			// Output order is the score, its average, then four series per period from 50 bars
			// down to 5 bars. Each group holds two tracks and two fills.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50, track2_AR50, fillUp_AR50, fillDown_AR50, track1_AR45, track2_AR45, fillUp_AR45, fillDown_AR45, track1_AR40, track2_AR40, fillUp_AR40, fillDown_AR40, track1_AR35, track2_AR35, fillUp_AR35, fillDown_AR35, track1_AR30, track2_AR30, fillUp_AR30, fillDown_AR30, track1_AR25, track2_AR25, fillUp_AR25, fillDown_AR25, track1_AR20, track2_AR20, fillUp_AR20, fillDown_AR20, track1_AR15, track2_AR15, fillUp_AR15, fillDown_AR15, track1_AR10, track2_AR10, fillUp_AR10, fillDown_AR10, track1_AR5, track2_AR5, fillUp_AR5, fillDown_AR5}, "");
		}
		/// <summary>
		/// Display name shown for this formula; the description is left empty.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
