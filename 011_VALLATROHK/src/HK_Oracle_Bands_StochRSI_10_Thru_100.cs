/*
 * Measures, for ten look-back periods from 10 to 100 bars in steps of 10, where the close-price
 * RSI sits within its own recent range, and draws the result as a score line plus a stack of ten
 * filled strips. Run assigns the data provider first and then builds every series as a chain of
 * FormulaData expressions. Each stochastic RSI becomes a 0/1 flag at the 0.5 level. Total turns
 * the flag count into a 0 to 100 score, and TotalA smooths it. Eleven equally spaced band levels
 * split the 0 to 100 scale into ten strips, one per period, with the longest period at the top,
 * and each strip is filled with one of two brushes depending on its flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_StochRSI_10_Thru_100 : FormulaBase  
	{
		public HK_Oracle_Bands_StochRSI_10_Thru_100()
        { }

	    /// <summary>
	    /// Called with the chart's data provider. It returns the package of series to plot, in the
	    /// order listed in the final return.
	    /// </summary>
	    public override FormulaPackage Run(IDataProvider DP)
		{

					// Assigned before the first call that reads price data, such as CLOSE, so
					// every later series is built from this provider.
					DataProvider = DP;
					var WRSI5 = RSI(CLOSE,10);
					WRSI5.Name = "WRSI5";
					// Places the RSI within its highest and lowest values over the same 10-bar
					// window, giving 0 at the window low and 1 at the high. For example, RSI 60
					// with low 40 and high 80 gives (60-40)/(80-40) = 0.5.
					var STOCHRSI5 = (WRSI5-LLV(WRSI5,10))/(HHV(WRSI5,10)-LLV(WRSI5,10));
					STOCHRSI5.Name = "STOCHRSI5";
					// The blocks that follow repeat the same pattern and use one period for both
					// the RSI and its HHV/LLV window. That period grows by 10 per block, up to
					// 100.
					var WRSI10 = RSI(CLOSE,20);
					WRSI10.Name = "WRSI10";
					var STOCHRSI10 = (WRSI10-LLV(WRSI10,20))/(HHV(WRSI10,20)-LLV(WRSI10,20));
					STOCHRSI10.Name = "STOCHRSI10";
			
					var WRSI15 = RSI(CLOSE,30);
					WRSI15.Name = "WRSI15";
					var STOCHRSI15 = (WRSI15-LLV(WRSI15,30))/(HHV(WRSI15,30)-LLV(WRSI15,30));
					STOCHRSI15.Name = "STOCHRSI15";
			
					var WRSI20 = RSI(CLOSE,40);
					WRSI20.Name = "WRSI20";
					var STOCHRSI20 = (WRSI20-LLV(WRSI20,40))/(HHV(WRSI20,40)-LLV(WRSI20,40));
					STOCHRSI20.Name = "STOCHRSI20";
			
					var WRSI25 = RSI(CLOSE,50);
					WRSI25.Name = "WRSI25";
					var STOCHRSI25 = (WRSI25-LLV(WRSI25,50))/(HHV(WRSI25,50)-LLV(WRSI25,50));
					STOCHRSI25.Name = "STOCHRSI25";
			
					var WRSI30 = RSI(CLOSE,60);
					WRSI30.Name = "WRSI30";
					var STOCHRSI30 = (WRSI30-LLV(WRSI30,60))/(HHV(WRSI30,60)-LLV(WRSI30,60));
					STOCHRSI30.Name = "STOCHRSI30";
			
					var WRSI35 = RSI(CLOSE,70);
					WRSI35.Name = "WRSI35";
					var STOCHRSI35 = (WRSI35-LLV(WRSI35,70))/(HHV(WRSI35,70)-LLV(WRSI35,70));
					STOCHRSI35.Name = "STOCHRSI35";
			
					var WRSI40 = RSI(CLOSE,80);
					WRSI40.Name = "WRSI40";
					var STOCHRSI40 = (WRSI40-LLV(WRSI40,80))/(HHV(WRSI40,80)-LLV(WRSI40,80));
					STOCHRSI40.Name = "STOCHRSI40";
			
					var WRSI45 = RSI(CLOSE,90);
					WRSI45.Name = "WRSI45";
					var STOCHRSI45 = (WRSI45-LLV(WRSI45,90))/(HHV(WRSI45,90)-LLV(WRSI45,90));		
					STOCHRSI45.Name = "STOCHRSI45";
			
					var WRSI50 = RSI(CLOSE,100);
					WRSI50.Name = "WRSI50";
					var STOCHRSI50 = (WRSI50-LLV(WRSI50,100))/(HHV(WRSI50,100)-LLV(WRSI50,100));		
					STOCHRSI50.Name = "STOCHRSI50";
			
					// Main Graph
			        FormulaData width = 11;
					width.Name="width";
					FormulaData lowest = 0;
					lowest.Name="lowest";
					FormulaData highest = 110;
					highest.Name="highest"; 
					// (110 - 0) / 11 gives a spacing of 10. Subtracting it repeatedly places band1
					// at 100, band2 at 90 and so on down to band11 at 0.
					var BandWidth = (highest-lowest)/width;
					BandWidth.Name="BandWidth";
			        // Each band is the previous one minus BandWidth, so changing width, lowest or
			        // highest moves all eleven levels together.
			        var band1 = highest-BandWidth;
			        band1.Name = "band1";
					band1.SetAttrs("Width2,ColorBlack");
					var band2 = band1-BandWidth;
					band2.Name = "band2";
					band2.SetAttrs("Width2,ColorBlack");

			        var band3 = band2-BandWidth;
			        band3.Name = "band3";
					band3.SetAttrs("Width2,ColorBlack");
					var band4 = band3-BandWidth;
					band4.Name = "band4";
					band4.SetAttrs("Width2,ColorBlack");
					var band5 = band4-BandWidth;
					band5.Name = "band5";
					band5.SetAttrs("Width2,ColorBlack");
					var band6 = band5-BandWidth;
					band6.Name = "band6";
					band6.SetAttrs("Width2,ColorBlack");
					var band7 = band6-BandWidth;
					band7.Name = "band7";
					band7.SetAttrs("Width2,ColorBlack");
					var band8 = band7-BandWidth;
					band8.Name = "band8";
					band8.SetAttrs("Width2,ColorBlack");
					var band9 = band8-BandWidth;
					band9.Name = "band9";
					band9.SetAttrs("Width2,ColorBlack");
					var band10 = band9-BandWidth;
					band10.Name = "band10";    
					band10.SetAttrs("Width2,ColorBlack");
					var band11 = band10-BandWidth;
					band11.Name = "band11";
					band11.SetAttrs("Width2,ColorBlack");
					var TYP = (HIGH + LOW + CLOSE)/3;
					TYP.Name = "TYP";

					// A value of exactly 0.5 counts as 1, so a stochastic RSI sitting in the
					// middle of its range is flagged the same as one above it.
					var A5 = IF(STOCHRSI5>=0.5,1,0);
					A5.Name="A5";
					var A10 = IF(STOCHRSI10>=.5,1,0);
					A10.Name="A10";
					var A15 = IF(STOCHRSI15>=.5,1,0);
					A15.Name="A15";
					var A20 = IF(STOCHRSI20>=.5,1,0);
					A20.Name="A20";
					var A25 = IF(STOCHRSI25>=.5,1,0);
					A25.Name="A25";
					var A30 = IF(STOCHRSI30>=.5,1,0);
					A30.Name="A30";
					var A35 = IF(STOCHRSI35>=.5,1,0);
					A35.Name="A35";
					var A40 = IF(STOCHRSI40>=.5,1,0);
					A40.Name="A40";
					var A45 = IF(STOCHRSI45>=.5,1,0);
					A45.Name="A45";
					var A50 = IF(STOCHRSI50>=.5,1,0);
					A50.Name="A50";
					// Each set flag adds 10, so the score runs from 0 to 100 on the same scale as
					// the bands. For example, seven flags set gives 70.
					var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
					Total.Name = "Total";
					Total.SetAttrs("Width2,ColorBlack");
					// Simple 3-bar average of the score. For example, scores of 70, 80 and 90 give
					// 80.
					var TotalA = MA(Total, 3);
					TotalA.Name = "TotalA";
					TotalA.SetAttrs("Width2,ColorRed");
				 
					// The 100-bar flag owns the top strip, between band1 (100) and band2 (90). The
					// two tracks swap bands when the flag changes, so track1 is the upper edge
					// when the flag is 1 and the lower edge when it is 0. Exactly one of the two
					// FILLRGN calls has its condition true on each bar, so the strip is always
					// filled with one of the two brushes.
					var track1_AR50 = IF(A50==1,band1,band2); 
					track1_AR50.Name = "track1_AR50";
					track1_AR50.SetAttrs("width2,ColorBlack");
					var track2_AR50 = IF(A50==1,band2,band1); 
					track2_AR50.Name = "track2_AR50";
					track2_AR50.SetAttrs("width2,ColorBlack");
					var AR50_reg = FILLRGN(A50==1,track1_AR50,track2_AR50);
					AR50_reg.SetAttrs("Brush#70008000");
					var AR50_RED = FILLRGN(A50==0,track1_AR50,track2_AR50);
					AR50_RED.SetAttrs("Brush#70800000");
					
					// The 90-bar flag takes the next strip down, between band2 (90) and band3
					// (80). Each following block moves one strip lower as the period shrinks by
					// 10.
					var track1_AR45 = IF(A45==1,band2,band3); 
					track1_AR45.Name = "track1_AR45";
					track1_AR45.SetAttrs("width2,ColorBlack");
					var track2_AR45 = IF(A45==1,band3,band2); 
					track2_AR45.Name = "track2_AR45";
					track2_AR45.SetAttrs("width2,ColorBlack");
					var AR45_reg = FILLRGN(A45==1,track1_AR45,track2_AR45);
					AR45_reg.SetAttrs("Brush#70008000");
					var AR45_RED = FILLRGN(A45==0,track1_AR45,track2_AR45);
					AR45_RED.SetAttrs("Brush#70800000");
					
					var track1_AR40 = IF(A40==1,band3,band4); 
					track1_AR40.Name = "track1_AR40";
					track1_AR40.SetAttrs("width2,ColorBlack");
					var track2_AR40 = IF(A40==1,band4,band3); 
					track2_AR40.Name = "track2_AR40";
					track2_AR40.SetAttrs("width2,ColorBlack");
					var AR40_reg = FILLRGN(A40==1,track1_AR40,track2_AR40);
					AR40_reg.SetAttrs("Brush#70008000");
					var AR40_RED = FILLRGN(A40==0,track1_AR40,track2_AR40);
					AR40_RED.SetAttrs("Brush#70800000");
					
					var track1_AR35 = IF(A35==1,band4,band5); 
					track1_AR35.Name = "track1_AR35";
					track1_AR35.SetAttrs("width2,ColorBlack");
					var track2_AR35 = IF(A35==1,band5,band4); 
					track2_AR35.Name = "track2_AR35";
					track2_AR35.SetAttrs("width2,ColorBlack");
					var AR35_reg = FILLRGN(A35==1,track1_AR35,track2_AR35);
					AR35_reg.SetAttrs("Brush#70008000");
					var AR35_RED = FILLRGN(A35==0,track1_AR35,track2_AR35);
					AR35_RED.SetAttrs("Brush#70800000");
					
					var track1_AR30 = IF(A30==1,band5,band6); 
					track1_AR30.Name = "track1_AR30";
					track1_AR30.SetAttrs("width2,ColorBlack");
					var track2_AR30 = IF(A30==1,band6,band5); 
					track2_AR30.Name = "track2_AR30";
					track2_AR30.SetAttrs("width2,ColorBlack");
					var AR30_reg = FILLRGN(A30==1,track1_AR30,track2_AR30);
					AR30_reg.SetAttrs("Brush#70008000");
					var AR30_RED = FILLRGN(A30==0,track1_AR30,track2_AR30);
					AR30_RED.SetAttrs("Brush#70800000");
					
					var track1_AR25 = IF(A25==1,band6,band7); 
					track1_AR25.Name = "track1_AR25";
					track1_AR25.SetAttrs("width2,ColorBlack");
					var track2_AR25 = IF(A25==1,band7,band6); 
					track2_AR25.Name = "track2_AR25";
					track2_AR25.SetAttrs("width2,ColorBlack");
					var AR25_reg = FILLRGN(A25==1,track1_AR25,track2_AR25);
					AR25_reg.SetAttrs("Brush#70008000");
					var AR25_RED = FILLRGN(A25==0,track1_AR25,track2_AR25);
					AR25_RED.SetAttrs("Brush#70800000");
					
					var track1_AR20 = IF(A20==1,band7,band8); 
					track1_AR20.Name = "track1_AR20";
					track1_AR20.SetAttrs("width2,ColorBlack");
					var track2_AR20 = IF(A20==1,band8,band7); 
					track2_AR20.Name = "track2_AR20";
					track2_AR20.SetAttrs("width2,ColorBlack");
					var AR20_reg = FILLRGN(A20==1,track1_AR20,track2_AR20);
					AR20_reg.SetAttrs("Brush#70008000");
					var AR20_RED = FILLRGN(A20==0,track1_AR20,track2_AR20);
					AR20_RED.SetAttrs("Brush#70800000");
					
					var track1_AR15 = IF(A15==1,band8,band9); 
					track1_AR15.Name = "track1_AR15";
					track1_AR15.SetAttrs("width2,ColorBlack");
					var track2_AR15 = IF(A15==1,band9,band8); 
					track2_AR15.Name = "track2_AR15";
					track2_AR15.SetAttrs("width2,ColorBlack");
					var AR15_reg = FILLRGN(A15==1,track1_AR15,track2_AR15);
					AR15_reg.SetAttrs("Brush#70008000");
					var AR15_RED = FILLRGN(A15==0,track1_AR15,track2_AR15);
					AR15_RED.SetAttrs("Brush#70800000");
					
					var track1_AR10 = IF(A10==1,band9,band10); 
					track1_AR10.Name = "track1_AR10";
					track1_AR10.SetAttrs("width2,ColorBlack");
					var track2_AR10 = IF(A10==1,band10,band9); 
					track2_AR10.Name = "track2_AR10";
					track2_AR10.SetAttrs("width2,ColorBlack");
					var AR10_reg = FILLRGN(A10==1,track1_AR10,track2_AR10);
					AR10_reg.SetAttrs("Brush#70008000");
					var AR10_RED = FILLRGN(A10==0,track1_AR10,track2_AR10);
					AR10_RED.SetAttrs("Brush#70800000");
					
					// The 10-bar flag fills the bottom strip, between band10 (10) and band11 (0).
					// This completes the ten strips that cover the scale from 0 to 100.
					var track1_AR5 = IF(A5==1,band10,band11); 
					track1_AR5.Name = "track1_AR5";
					track1_AR5.SetAttrs("width2,ColorBlack");
					var track2_AR5 = IF(A5==1,band11,band10); 
					track2_AR5.Name = "track2_AR5";
					track2_AR5.SetAttrs("width2,ColorBlack");
					var AR5_reg = FILLRGN(A5==1,track1_AR5,track2_AR5);
					AR5_reg.SetAttrs("Brush#70008000");
					var AR5_RED = FILLRGN(A5==0,track1_AR5,track2_AR5);
					AR5_RED.SetAttrs("Brush#70800000");
			
					// Text display is switched off for all twenty track lines, leaving Total and
					// TotalA as the only returned lines whose text setting is not changed here.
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
			
					// The band series are not in the package; they reach the chart only through
					// the track lines and fills. The ordering groups each strip's two tracks with
					// its two fills, from the top strip down.
					return new FormulaPackage(new[]{Total, TotalA, track1_AR50, track2_AR50, AR50_reg, AR50_RED, track1_AR45, track2_AR45,AR45_reg, AR45_RED,
			       track1_AR40,track2_AR40,AR40_reg,AR40_RED,track1_AR35,track2_AR35,AR35_reg,AR35_RED,track1_AR30,track2_AR30,AR30_reg,AR30_RED,
			       track1_AR25,track2_AR25,AR25_reg,AR25_RED,track1_AR20,track2_AR20,AR20_reg,AR20_RED,track1_AR15,track2_AR15,AR15_reg,AR15_RED,
			       track1_AR10,track2_AR10,AR10_reg,AR10_RED,track1_AR5,track2_AR5,AR5_reg,AR5_RED},"");
				      					 
				}
			 
			/// <summary>
			/// Name reported to the host for this formula.
			/// </summary>
			public override string LongName {
				get { return "Bands";}
			}
				
			public override string Description {
				get { return "";}
			}
	}
}
