using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
	public class HK_Oracle_Bands_DeTrended_Osc_Wilders_4_Thru_40_XA50:FormulaBase
	{
		//Must always, since we dynamically find these via reflection. See the 'IFormulaA' interface.
		public HK_Oracle_Bands_DeTrended_Osc_Wilders_4_Thru_40_XA50() { }
		
		//Each script, by default has a property DataProvider that may be used to obtain bid, ask, bidvol, costvol, C, H, L, O, V, OI, 
		//and other series. Many C++ utility functions are exposed such as CROSSABOVE, CROSSBELOW, OffsetSeries and others.
		public override FormulaPackage Run(IDataProvider DP) 
		{ 
			DataProvider = DP;
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// BandWidth is (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in
			// tens, matching the steps Total can take.
			FormulaData BandWidth = (highest- lowest)/ width; BandWidth.Name= "BandWidth";
			// Each band is derived from the one above it, so changing highest, lowest or width
			// shifts all eleven lines together.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			//Wilders Work
			FormulaData A5 = IF(((C-WMA(C,4)+2*(C-WMA(C,8))+3*(C-WMA(C,12)))/6)>=0,1,0); A5.Name = "A5";
			// Each check sums C minus three consecutive WMAs, weighted 1, 2 and 3. Dividing by 6
			// cannot change the sign, so only the >= 0 test decides the 1 or 0. A close exactly on
			// the weighted average counts as 1.
			FormulaData A10 = IF(((C-WMA(C,8)+2*(C-WMA(C,12))+3*(C-WMA(C,16)))/6)>=0,1,0); A10.Name = "A10";
			FormulaData A15 = IF(((C-WMA(C,12)+2*(C-WMA(C,16))+3*(C-WMA(C,20)))/6)>=0,1,0); A15.Name = "A15";
			// Each check reuses the previous check's two longer lengths and adds one 4 bars
			// longer. The ten checks therefore overlap and together span WMA lengths 4 to 48.
			FormulaData A20 = IF(((C-WMA(C,16)+2*(C-WMA(C,20))+3*(C-WMA(C,24)))/6)>=0,1,0); A20.Name = "A20";
			FormulaData A25 = IF(((C-WMA(C,20)+2*(C-WMA(C,24))+3*(C-WMA(C,28)))/6)>=0,1,0); A25.Name = "A25";
			FormulaData A30 = IF(((C-WMA(C,24)+2*(C-WMA(C,28))+3*(C-WMA(C,32)))/6)>=0,1,0); A30.Name = "A30";
			FormulaData A35 = IF(((C-WMA(C,28)+2*(C-WMA(C,32))+3*(C-WMA(C,36)))/6)>=0,1,0); A35.Name = "A35";
			FormulaData A40 = IF(((C-WMA(C,32)+2*(C-WMA(C,36))+3*(C-WMA(C,40)))/6)>=0,1,0); A40.Name = "A40";
			FormulaData A45 = IF(((C-WMA(C,36)+2*(C-WMA(C,40))+3*(C-WMA(C,44)))/6)>=0,1,0); A45.Name = "A45";
			// This check needs the 48-bar WMA, the longest used, so Total cannot be fully formed
			// until that many bars exist.
			FormulaData A50 = IF(((C-WMA(C,40)+2*(C-WMA(C,44))+3*(C-WMA(C,48)))/6)>=0,1,0); A50.Name = "A50";


			// Total is the count of passing checks times 10. It always lies between 0 and 100 and
			// moves only in steps of 10, so 50 means exactly five checks pass.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Fires when Total crosses above the fixed 50 line, the middle of the 0 to 100 range.
			FormulaData Event = CROSSABOVE(Total,50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");

			// Only Event is handed back to the platform.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		//LongName and Description. These are optional and can be set with a single or double quoted constant string or static value only
		public override  string LongName{get{return "Event";}}
	  
		public override  string Description{get{return "";}}
        
	}
}
