/*
 * Builds a chart indicator that scores, on each bar, where the open and close sit inside the bar's
 * high–low range. It smooths that per-bar ratio with ten exponential averages of period 7 through
 * 70, and turns each average into a 1/0 flag by testing it against one half. The flags are summed
 * into a 0–100 score, with a 3-bar average of that score. Each flag also paints its own ten-unit
 * strip on a fixed 0–110 scale, giving a stacked on/off picture per period. All the work happens
 * in Run, where each series is built from ones defined above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{ 
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Morris_Daily_Pressure_7_Thru_70 : FormulaBase
	{
		public HK_Oracle_Bands_Morris_Daily_Pressure_7_Thru_70()
		{
		}
		
		/// <summary>
		/// Rebuilds every series on each call and hands them back in one package; apart from the
		/// stored provider, nothing here carries over between calls.
		/// </summary>
		public
		override
		FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so the provider is in place before any of the price series below are
			// read.
			this.DataProvider = DP;
					
			// Fixed scale for the strips: the range from lowest to highest is split into width
			// equal parts.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			
			// With the values above this is (110 - 0) / 11 = 10; changing any of the three
			// constants moves every band line together.
			FormulaData BandWidth = ( highest - lowest ) / width;
			BandWidth.Name = "BandWidth";
			
			// Levels step down from the top by one BandWidth: band1 = 100, band2 = 90, and so on
			// to band11 = 0, so ten strips fill 0–100 and nothing is drawn between 100 and 110.
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			
			// The inner ratio is (H - O + C - L) / (2 * (H - L)); for O=10, H=12, L=8, C=11 it is
			// (2 + 3) / 8 = 0.625. A bar with no range (H equal to L) is given 0.5, which avoids
			// dividing by zero. After EMA smoothing the value is scaled by 100, and the flag is 1
			// when it is at or above 50, else 0.
			FormulaData A5 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),7)*100>=50,1,0);
			A5.Name = "A5";
			// Each following flag repeats the same ratio with the EMA period raised by 7, up to 70
			// for A50; the names step by 5 while the periods step by 7, so a name does not give
			// its period.
			FormulaData A10 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),14)*100>=50,1,0);
			A10.Name = "A10";
			FormulaData A15 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),21)*100>=50,1,0);
			A15.Name = "A15";
			FormulaData A20 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),28)*100>=50,1,0);
			A20.Name = "A20";
			FormulaData A25 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),35)*100>=50,1,0);
			A25.Name = "A25";
			FormulaData A30 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),42)*100>=50,1,0);
			A30.Name = "A30";
			FormulaData A35 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),49)*100>=50,1,0);
			A35.Name = "A35";
			FormulaData A40 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),56)*100>=50,1,0);
			A40.Name = "A40";
			FormulaData A45 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),63)*100>=50,1,0);
			A45.Name = "A45";
			FormulaData A50 = IF( EMA(IF(H-L==0, 0.5, (H-O+(C-L))/(2*H-2*L)),70)*100>=50,1,0);
			A50.Name = "A50";
			
			// Each flag is worth 10 points, so Total runs from 0 to 100; for example six flags at
			// 1 give 60.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Smooths Total over 3 bars and is styled apart from Total so the two lines can be
			// told apart.
			FormulaData TotalA = MA( Total , 3 );
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// The longest period (A50) gets the top strip, 100 to 90, and each shorter one sits
			// one strip lower. track1 is the upper edge when the flag is 1 and the lower edge when
			// it is 0, and track2 is the other edge. The pair therefore always spans the same
			// strip, and only their order changes with the flag.
			FormulaData track1_AR50 = IF( A50==1 , band1 , band2 );
			track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");FormulaData track2_AR50 = IF( A50==1 , band2 , band1 );
			track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks on bars where the condition holds.
			FormulaData fill_AR50 = FILLRGN( A50==1 , track1_AR50 , track2_AR50 ); fill_AR50.SetAttrs("Brush#70008000");
			// Uses the opposite condition with a different brush. Because each flag is only ever 0
			// or 1, exactly one of the two fills covers the strip on any bar.
			FormulaData filly_AR50 = FILLRGN( A50==0 , track1_AR50 , track2_AR50 ); filly_AR50.SetAttrs("Brush#70800000");

			FormulaData track1_AR45 = IF( A45==1 , band2 , band3 );
			track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");FormulaData track2_AR45 = IF( A45==1 , band3 , band2 );
			track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR45 = FILLRGN( A45==1 , track1_AR45 , track2_AR45 ); fill_AR45.SetAttrs("Brush#70008000");
			FormulaData filly_AR45 = FILLRGN( A45==0 , track1_AR45 , track2_AR45 ); filly_AR45.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF( A40==1 , band3 , band4 );
			track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");FormulaData track2_AR40 = IF( A40==1 , band4 , band3 );
			track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR40 = FILLRGN( A40==1 , track1_AR40 , track2_AR40 ); fill_AR40.SetAttrs("Brush#70008000");
			FormulaData filly_AR40 = FILLRGN( A40==0 , track1_AR40 , track2_AR40 ); filly_AR40.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF( A35==1 , band4 , band5 );
			track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");FormulaData track2_AR35 = IF( A35==1 , band5 , band4 );
			track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR35 = FILLRGN( A35==1 , track1_AR35 , track2_AR35 ); fill_AR35.SetAttrs("Brush#70008000");
			FormulaData filly_AR35 = FILLRGN( A35==0 , track1_AR35 , track2_AR35 ); filly_AR35.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF( A30==1 , band5 , band6 );
			track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");FormulaData track2_AR30 = IF( A30==1 , band6 , band5 );
			track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR30 = FILLRGN( A30==1 , track1_AR30 , track2_AR30 ); fill_AR30.SetAttrs("Brush#70008000");
			FormulaData filly_AR30 = FILLRGN( A30==0 , track1_AR30 , track2_AR30 ); filly_AR30.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF( A25==1 , band6 , band7 );
			track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");FormulaData track2_AR25 = IF( A25==1 , band7 , band6 );
			track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR25 = FILLRGN( A25==1 , track1_AR25 , track2_AR25 ); fill_AR25.SetAttrs("Brush#70008000");
			FormulaData filly_AR25 = FILLRGN( A25==0 , track1_AR25 , track2_AR25 ); filly_AR25.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF( A20==1 , band7 , band8 );
			track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");FormulaData track2_AR20 = IF( A20==1 , band8 , band7 );
			track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR20 = FILLRGN( A20==1 , track1_AR20 , track2_AR20 ); fill_AR20.SetAttrs("Brush#70008000");
			FormulaData filly_AR20 = FILLRGN( A20==0 , track1_AR20 , track2_AR20 ); filly_AR20.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF( A15==1 , band8 , band9 );
			track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");FormulaData track2_AR15 = IF( A15==1 , band9 , band8 );
			track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR15 = FILLRGN( A15==1 , track1_AR15 , track2_AR15 ); fill_AR15.SetAttrs("Brush#70008000");
			FormulaData filly_AR15 = FILLRGN( A15==0 , track1_AR15 , track2_AR15 ); filly_AR15.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF( A10==1 , band9 , band10 );
			track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");FormulaData track2_AR10 = IF( A10==1 , band10 , band9 );
			track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR10 = FILLRGN( A10==1 , track1_AR10 , track2_AR10 ); fill_AR10.SetAttrs("Brush#70008000");
			FormulaData filly_AR10 = FILLRGN( A10==0 , track1_AR10 , track2_AR10 ); filly_AR10.SetAttrs("Brush#70800000");

			// Bottom strip, 10 to 0, driven by the shortest period (7).
			FormulaData track1_AR5 = IF( A5==1 , band10 , band11 );
			track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");FormulaData track2_AR5 = IF( A5==1 , band11 , band10 );
			track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fill_AR5 = FILLRGN( A5==1 , track1_AR5 , track2_AR5 ); fill_AR5.SetAttrs("Brush#70008000");
			FormulaData filly_AR5 = FILLRGN( A5==0 , track1_AR5 , track2_AR5 ); filly_AR5.SetAttrs("Brush#70800000");

			// Turns off value text for all twenty track lines. Total and TotalA are not in this
			// list.
			SETTEXTVISIBLE( track1_AR5 , false ); 
			SETTEXTVISIBLE( track2_AR5 , false ); 
			SETTEXTVISIBLE( track1_AR10 , false ); 
			SETTEXTVISIBLE( track2_AR10 , false ); 
			SETTEXTVISIBLE( track1_AR15 , false ); 
			SETTEXTVISIBLE( track2_AR15 , false ); 
			SETTEXTVISIBLE( track1_AR20 , false ); 
			SETTEXTVISIBLE( track2_AR20 , false ); 
			SETTEXTVISIBLE( track1_AR25 , false ); 
			SETTEXTVISIBLE( track2_AR25 , false ); 
			SETTEXTVISIBLE( track1_AR30 , false ); 
			SETTEXTVISIBLE( track2_AR30 , false ); 
			SETTEXTVISIBLE( track1_AR35 , false ); 
			SETTEXTVISIBLE( track2_AR35 , false ); 
			SETTEXTVISIBLE( track1_AR40 , false ); 
			SETTEXTVISIBLE( track2_AR40 , false ); 
			SETTEXTVISIBLE( track1_AR45 , false ); 
			SETTEXTVISIBLE( track2_AR45 , false ); 
			SETTEXTVISIBLE( track1_AR50 , false ); 
			SETTEXTVISIBLE( track2_AR50 , false ); 

			// Output order is Total, then TotalA, then for each strip from top (A50) to bottom
			// (A5) its two tracks and two fills. The flags, band levels and scale constants are
			// used only to build these series.
			return new FormulaPackage( new FormulaData[] {Total,TotalA,track1_AR50 ,track2_AR50 ,fill_AR50 ,filly_AR50 ,track1_AR45 ,track2_AR45 ,fill_AR45 ,filly_AR45 ,track1_AR40 ,track2_AR40 ,fill_AR40 ,filly_AR40 ,track1_AR35 ,track2_AR35 ,fill_AR35 ,filly_AR35 ,track1_AR30 ,track2_AR30 ,fill_AR30 ,filly_AR30 ,track1_AR25 ,track2_AR25 ,fill_AR25 ,filly_AR25 ,track1_AR20 ,track2_AR20 ,fill_AR20 ,filly_AR20 ,track1_AR15 ,track2_AR15 ,fill_AR15 ,filly_AR15 ,track1_AR10 ,track2_AR10 ,fill_AR10 ,filly_AR10 ,track1_AR5 ,track2_AR5 ,fill_AR5 ,filly_AR5  } , "" );
				}

		/// <summary>
		/// Name shown for the indicator.
		/// </summary>
		public
		override
		string
		LongName
		{
			get
			{
				return "Bands";
			}
		}

		public
		override
		string
		Description
		{
			get
			{
				return "";
			}
		}
	}
}
