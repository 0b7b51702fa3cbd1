/*
 * Builds a chart signal from how many of ten long-run averages of close minus open are
 * non-negative. Run votes with averages over 11 to 110 bars in steps of 11. It scales the vote
 * count to a 0 to 100 score. It smooths that score with a 3-bar average and returns one series
 * that flags bars where the score crosses above its smoothed line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_11_Thru_110_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Qstick_11_Thru_110_LANDANIX()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The data provider is attached first, because every series built below, C and O
			// included, comes from the base formula object.
			base.DataProvider = DP;
			
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Each vote is 1 when the 11-bar average of C-O is zero or positive, so a flat average
			// counts as up; the following lines repeat this for 22, 33 and so on up to 110 bars.
			FormulaData A5 = IF((FormulaBase.MA(C-O,11)>=0),1,0);
			A5.Name = "A5";
			FormulaData A10 = IF((FormulaBase.MA(C-O,22)>=0),1,0);
			A10.Name = "A10";
			FormulaData A15 = IF((FormulaBase.MA(C-O,33)>=0),1,0);
			A15.Name = "A15";
			FormulaData A20 = IF((FormulaBase.MA(C-O,44)>=0),1,0);
			A20.Name = "A20";
			FormulaData A25 = IF((FormulaBase.MA(C-O,55)>=0),1,0);
			A25.Name = "A25";
			FormulaData A30 = IF((FormulaBase.MA(C-O,66)>=0),1,0);
			A30.Name = "A30";
			FormulaData A35 = IF((FormulaBase.MA(C-O,77)>=0),1,0);
			A35.Name = "A35";
			FormulaData A40 = IF((FormulaBase.MA(C-O,88)>=0),1,0);
			A40.Name = "A40";
			FormulaData A45 = IF((FormulaBase.MA(C-O,99)>=0),1,0);
			A45.Name = "A45";
			FormulaData A50 = IF((FormulaBase.MA(C-O,110)>=0),1,0);
			A50.Name = "A50";
			// The ten votes times 10 give a score that is always a multiple of 10 from 0 to 100;
			// for example, seven non-negative averages give 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Scores of 50, 60 and 70 on three bars average to 60 on the last bar.
			FormulaData TotalA = FormulaBase.MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Crossing the score with its own 3-bar smoothing reacts to a rise in the vote count
			// within a few bars.
			FormulaData Event = FormulaBase.CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");
			
			// Only Event goes into the package, so it is the one plotted series.
			FormulaData[] AllGraphPackages = { Event };
			return new FormulaPackage(AllGraphPackages, "");
		}
		
		/// <summary>
		/// The display name matches the returned series name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		
		public override string Description
		{
			get
			{
				return "";
			}
		}
		
		
	}
}
