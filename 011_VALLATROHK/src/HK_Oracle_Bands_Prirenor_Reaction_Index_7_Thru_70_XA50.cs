/*
 * Scores each bar from ten lookbacks of 7 to 70 bars in steps of 7 and returns one series, Event,
 * that marks where the score rises above the fixed level 50. Each lookback yields a 0/1 flag from
 * the range ratio divided by the volume ratio, times the close change over that lookback. The ten
 * flags are summed and scaled to 0–100. Reference levels and a 3-bar average are named and styled
 * as well, yet the package returned carries Event only.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
 
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70_XA50 : FormulaBase 
	{
		public HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70_XA50()
		{
		}
		
		public override string LongName
		{
			get	{ return "Event";}
		}
		
		public override string Description
		{
			get	{ return "";}
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{			
			DataProvider = DP;
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// BandWidth works out to (110 - 0) / 11 = 10, so the levels run 100, 90 and so on down
			// to band11 at 0.
			FormulaData BandWidth = (highest - lowest)/width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// A product of zero counts as 1 here, so a flat close over 7 bars or a zero-range bar
			// adds to the score just as a rise does.
			FormulaData A5 = IF((H-L)/EMA(H-L,7)/(V/EMA(V,7))*(C-REF(C,7))>=0,1,0);
			A5.Name = "A5";
			FormulaData A10 = IF((H-L)/EMA(H-L,14)/(V/EMA(V,14))*(C-REF(C,14))>=0,1,0);
			A10.Name = "A10";
			FormulaData A15 = IF((H-L)/EMA(H-L,21)/(V/EMA(V,21))*(C-REF(C,21))>=0,1,0);
			A15.Name = "A15";
			FormulaData A20 = IF((H-L)/EMA(H-L,28)/(V/EMA(V,28))*(C-REF(C,28))>=0,1,0);
			A20.Name = "A20";
			FormulaData A25 = IF((H-L)/EMA(H-L,35)/(V/EMA(V,35))*(C-REF(C,35))>=0,1,0);
			A25.Name = "A25";
			FormulaData A30 = IF((H-L)/EMA(H-L,42)/(V/EMA(V,42))*(C-REF(C,42))>=0,1,0);
			A30.Name = "A30";
			FormulaData A35 = IF((H-L)/EMA(H-L,49)/(V/EMA(V,49))*(C-REF(C,49))>=0,1,0);
			A35.Name = "A35";
			FormulaData A40 = IF((H-L)/EMA(H-L,56)/(V/EMA(V,56))*(C-REF(C,56))>=0,1,0);
			A40.Name = "A40";
			FormulaData A45 = IF((H-L)/EMA(H-L,63)/(V/EMA(V,63))*(C-REF(C,63))>=0,1,0);
			A45.Name = "A45";
			FormulaData A50 = IF((H-L)/EMA(H-L,70)/(V/EMA(V,70))*(C-REF(C,70))>=0,1,0);
			A50.Name = "A50";

			// Each lookback with a qualifying flag adds 10, so the score ranges from 0 to 100; for
			// example, four qualifying lookbacks give 40.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The comparison is with the constant 50 in the upward direction, so a score going
			// from 40 on one bar to 60 on the next marks an event.
			FormulaData Event = CROSSABOVE(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");

			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}
}
