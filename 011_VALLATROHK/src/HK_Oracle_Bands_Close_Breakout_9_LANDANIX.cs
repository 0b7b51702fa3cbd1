/*
 * Builds ten 0/1 series from C, L and H over lookback windows of 9 to 90 bars, adds them into a
 * score from 0 to 100, and returns one series, Event, taken where that score crosses above its own
 * 3-bar MA. Every window k follows the same pattern. A compares C with LLV(L,k) plus 2*ATR(10). B
 * compares C with HHV(H,k) minus 2*ATR(10). AB then picks whichever of the two has the smaller
 * BARSSINCE count. Eleven band levels from 100 down to 0 are also computed, and they match the
 * values the score can take.
 */
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Close_Breakout_9_LANDANIX : FormulaBase
    {
		public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
			DataProvider = DP;
			// The ATR period is 10 for every window. Only the LLV/HHV lookback changes, rising in
			// steps of 9 from 9 here to 90 for A50 and B50.
			var A5 = C> LLV(L,9) + 2 * ATR(10);
			A5.Name = "A5";
			var B5 = C< HHV(H,9) - 2 * ATR(10);
			B5.Name = "B5";
			// AB5 is 1 only where BARSSINCE(A5) is strictly less than BARSSINCE(B5). Equal counts
			// give 0, so a bar where both counts match adds nothing to Total.
			var AB5 = IF(BARSSINCE(A5)<BARSSINCE(B5),1,0);
			AB5.Name = "AB5";
			AB5.SetAttrs("Colorstick");
			var A10 = C> LLV(L,18) + 2 * ATR(10);
			A10.Name = "A10";
			var B10 = C< HHV(H,18) - 2 * ATR(10);
			B10.Name = "B10";
			var AB10 = IF(BARSSINCE(A10)<BARSSINCE(B10),1,0);
			AB10.Name = "AB10";
			AB10.SetAttrs("Colorstick");
			var A15 = C> LLV(L,27) + 2 * ATR(10);
			A15.Name = "A15";
			var B15 = C< HHV(H,27) - 2 * ATR(10);
			B15.Name = "B15";
			var AB15 = IF(BARSSINCE(A15)<BARSSINCE(B15),1,0);
			AB15.Name = "AB15";
			AB15.SetAttrs("Colorstick");
			var A20 = C> LLV(L,36) + 2 * ATR(10);
			A20.Name = "A20";
			var B20 = C< HHV(H,36) - 2 * ATR(10);
			B20.Name = "B20";
			var AB20 = IF(BARSSINCE(A20)<BARSSINCE(B20),1,0);
			AB20.Name = "AB20";
			AB20.SetAttrs("Colorstick");
			var A25 = C> LLV(L,45) + 2 * ATR(10);
			A25.Name = "A25";
			var B25 = C< HHV(H,45) - 2 * ATR(10);
			B25.Name = "B25";
			var AB25 = IF(BARSSINCE(A25)<BARSSINCE(B25),1,0);
			AB25.Name = "AB25";
			AB25.SetAttrs("Colorstick");
			var A30 = C> LLV(L,54) + 2 * ATR(10);
			A30.Name = "A30";
			var B30 = C< HHV(H,54) - 2 * ATR(10);
			B30.Name = "B30";
			var AB30 = IF(BARSSINCE(A30)<BARSSINCE(B30),1,0);
			AB30.Name = "AB30";
			AB30.SetAttrs("Colorstick");
			var A35 = C> LLV(L,63) + 2 * ATR(10);
			A35.Name = "A35";
			var B35 = C< HHV(H,63) - 2 * ATR(10);
			B35.Name = "B35";
			var AB35 = IF(BARSSINCE(A35)<BARSSINCE(B35),1,0);
			AB35.Name = "AB35";
			AB35.SetAttrs("Colorstick");
			var A40 = C> LLV(L,72) + 2 * ATR(10);
			A40.Name = "A40";
			var B40 = C< HHV(H,72) - 2 * ATR(10);
			B40.Name = "B40";
			var AB40 = IF(BARSSINCE(A40)<BARSSINCE(B40),1,0);
			AB40.Name = "AB40";
			AB40.SetAttrs("Colorstick");
			var A45 = C> LLV(L,81) + 2 * ATR(10);
			A45.Name = "A45";
			var B45 = C< HHV(H,81) - 2 * ATR(10);
			B45.Name = "B45";
			var AB45 = IF(BARSSINCE(A45)<BARSSINCE(B45),1,0);
			AB45.Name = "AB45";
			AB45.SetAttrs("Colorstick");
			var A50 = C> LLV(L,90) + 2 * ATR(10);
			A50.Name = "A50";
			var B50 = C< HHV(H,90) - 2 * ATR(10);
			B50.Name = "B50";
			var AB50 = IF(BARSSINCE(A50)<BARSSINCE(B50),1,0);
			AB50.Name = "AB50";
			AB50.SetAttrs("Colorstick");
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth is 110/11 = 10. So band1 is 100,
			// and each later band steps down 10 until band11 = 110 - 11*10 = 0.
			var BandWidth = (highest - lowest)/width;
			BandWidth.Name = "BandWidth";
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Ten terms, each 0 or 1, are multiplied by 10, giving a score from 0 to 100 in steps
			// of 10. For example, seven windows at 1 give 70, which is band4's level.
			var Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event compares Total with TotalA, the 3-bar MA of Total, so it depends on the last
			// three Total values rather than on any band level.
			var Event = CROSSABOVE(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");


			// The returned package holds only Event, with an empty string as its second argument.
			return new FormulaPackage(new[] { Event },"");

        }

        /// <summary>
        /// LongName returns the same text as the Name given to the returned series.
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
