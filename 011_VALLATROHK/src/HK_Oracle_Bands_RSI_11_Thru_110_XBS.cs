/*
 * Scores trend breadth from ten RSI readings of the closing price, with periods 11, 22 and on up
 * to 110, and marks when that score turns down. Run builds everything in one pass. Each RSI
 * becomes a 1 or 0 flag against the 50 level, and the ten flags are summed and scaled into a 0 to
 * 100 Total. Total is smoothed over 3 bars into TotalA, and the Event series marks where Total
 * crosses below TotalA.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
 
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_11_Thru_110_XBS : FormulaBase 
	{
		public override string LongName        { get { return("Event"); } }
		public override string Description    { get { return(""); } }
		
		// Constructor
		public HK_Oracle_Bands_RSI_11_Thru_110_XBS() 
		{
		}
		
		// Execution gets serviced by Run
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base class before any series below is built from
			// CLOSE.
			DataProvider 	= 	DP;
			
// The ten periods run from 11 to 110 in steps of 11, and each RSI is taken on the same CLOSE
// series.
FormulaData Plot1 = RSI(CLOSE,11);
Plot1.Name = "PlotRSI5";
FormulaData Plot2 = RSI(CLOSE,22);
Plot2.Name = "PlotRSI10";
FormulaData Plot3 = RSI(CLOSE,33);
Plot3.Name = "PlotRSI15";
FormulaData Plot4 = RSI(CLOSE,44);
Plot4.Name = "PlotRSI20";
FormulaData Plot5 = RSI(CLOSE,55);
Plot5.Name = "PlotRSI25";
FormulaData Plot6 = RSI(CLOSE,66);
Plot6.Name = "PlotRSI30";
FormulaData Plot7 = RSI(CLOSE,77);
Plot7.Name = "PlotRSI35";
FormulaData Plot8 = RSI(CLOSE,88);
Plot8.Name = "PlotRSI40";
FormulaData Plot9 = RSI(CLOSE,99);
Plot9.Name = "PlotRSI45";
FormulaData Plot10 = RSI(CLOSE,110);
Plot10.Name = "PlotRSI50";

FormulaData width = 11;
width.Name = "width";
FormulaData lowest = 0 ;
lowest.Name = "lowest";
FormulaData highest = 110;
highest.Name = "highest";
// BandWidth = (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in tens, the
// same values Total can take.
FormulaData BandWidth = (highest - lowest)/width;
BandWidth.Name = "BandWidth";
FormulaData band1 = highest - BandWidth ;
band1.Name = "band1" ;
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 - BandWidth ;
band2.Name = "band2" ;
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 - BandWidth ;
band3.Name = "band3" ;
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 - BandWidth ;
band4.Name = "band4" ;
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - BandWidth ;
band5.Name = "band5" ;
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 - BandWidth ;
band6.Name = "band6" ;
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 - BandWidth ;
band7.Name = "band7" ;
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 - BandWidth ;
band8.Name = "band8" ;
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8 - BandWidth ;
band9.Name = "band9" ;
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9 - BandWidth ;
band10.Name = "band10" ;
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 - BandWidth ;
band11.Name = "band11" ;
band11.SetAttrs("Width2,ColorBlack");

// A reading of exactly 50 counts as 1, because the test is >= rather than >.
FormulaData A5= IF(Plot1 >=50,1,0);
A5.Name = "A5";
FormulaData A10= IF(Plot2 >=50,1,0);
A10.Name = "A10";
FormulaData A15= IF(Plot3 >=50,1,0);
A15.Name = "A15";
FormulaData A20= IF(Plot4 >=50,1,0);
A20.Name = "A20";
FormulaData A25= IF(Plot5 >=50,1,0);
A25.Name = "A25";
FormulaData A30= IF(Plot6 >=50,1,0);
A30.Name = "A30";
FormulaData A35= IF(Plot7 >=50,1,0);
A35.Name = "A35";
FormulaData A40= IF(Plot8 >=50,1,0);
A40.Name = "A40";
FormulaData A45= IF(Plot9 >=50,1,0);
A45.Name = "A45";
FormulaData A50= IF(Plot10 >=50,1,0);
A50.Name = "A50";

// Each flag adds 10, so Total only takes the values 0, 10, ... 100; for example, 7 of the 10 RSIs
// at or above 50 gives 70.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
// Three-bar moving average of Total, used as the trigger line for the crossover below.
FormulaData TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Fires when Total drops under its own 3-bar average; for example, Total falling from 70 to 40
// after several bars at 70 leaves it below the averaged line.
FormulaData Event = CROSSBELOW(Total,TotalA);
Event.Name = "Event";
Event.SetAttrs("width2,ColorRed");
			// Only Event goes into the package, so the RSIs, flags, bands, Total and TotalA stay
			// inside Run and are not returned.
			FormulaPackage FPack = new FormulaPackage(new FormulaData[] {Event},"");
			
			return(FPack); 
		}
	}
}
