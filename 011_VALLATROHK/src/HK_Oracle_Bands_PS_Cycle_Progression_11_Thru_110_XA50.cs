/*
 * Scores price trend on ten lookbacks of 11, 22, and so on up to 110 bars by counting rising
 * against falling closes. Each band marks when rising closes outnumber falling ones and when the
 * reverse holds, and calls the band long while the up-lean is the more recent of the two. The ten
 * long flags are summed into a 0 to 100 score, and only its crossing of 50 is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110_XA50 : FormulaBase
	{
        public HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110_XA50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Over the last 11 bars, compares the count of closes above the prior close with the
			// count below it. A close equal to the prior one counts on neither side, so 4 up, 4
			// down and 3 flat leaves both B5 and A5 false.
			var B5 = SUM(IF(C > REF(C,1),1,0),11) < SUM(IF(C < REF(C,1),1,0),11);
			B5.Name = "B5";
			var A5 = SUM(IF(C > REF(C,1),1,0),11) > SUM(IF(C < REF(C,1),1,0),11);
			A5.Name = "A5";
			// Long5 holds while the last up-lean is more recent than the last down-lean, so it
			// stays true through tied stretches until B5 fires again. For example, A5 three bars
			// ago and B5 eight bars ago gives 3 < 8, which is long.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			// Mirror of Long5: the down-lean is the more recent of the two.
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// Each following band repeats the same four series with the window grown by 11 bars,
			// so the window is the band number times 2.2: band 10 uses 22 and band 50 uses 110.
			var B10 = SUM(IF(C > REF(C,1),1,0),22) < SUM(IF(C < REF(C,1),1,0),22);
			B10.Name = "B10";
			var A10 = SUM(IF(C > REF(C,1),1,0),22) > SUM(IF(C < REF(C,1),1,0),22);
			A10.Name = "A10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			var B15 = SUM(IF(C > REF(C,1),1,0),33) < SUM(IF(C < REF(C,1),1,0),33);
			B15.Name = "B15";
			var A15 = SUM(IF(C > REF(C,1),1,0),33) > SUM(IF(C < REF(C,1),1,0),33);
			A15.Name = "A15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			var B20 = SUM(IF(C > REF(C,1),1,0),44) < SUM(IF(C < REF(C,1),1,0),44);
			B20.Name = "B20";
			var A20 = SUM(IF(C > REF(C,1),1,0),44) > SUM(IF(C < REF(C,1),1,0),44);
			A20.Name = "A20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			var B25 = SUM(IF(C > REF(C,1),1,0),55) < SUM(IF(C < REF(C,1),1,0),55);
			B25.Name = "B25";
			var A25 = SUM(IF(C > REF(C,1),1,0),55) > SUM(IF(C < REF(C,1),1,0),55);
			A25.Name = "A25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			var B30 = SUM(IF(C > REF(C,1),1,0),66) < SUM(IF(C < REF(C,1),1,0),66);
			B30.Name = "B30";
			var A30 = SUM(IF(C > REF(C,1),1,0),66) > SUM(IF(C < REF(C,1),1,0),66);
			A30.Name = "A30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			var B35 = SUM(IF(C > REF(C,1),1,0),77) < SUM(IF(C < REF(C,1),1,0),77);
			B35.Name = "B35";
			var A35 = SUM(IF(C > REF(C,1),1,0),77) > SUM(IF(C < REF(C,1),1,0),77);
			A35.Name = "A35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			var B40 = SUM(IF(C > REF(C,1),1,0),88) < SUM(IF(C < REF(C,1),1,0),88);
			B40.Name = "B40";
			var A40 = SUM(IF(C > REF(C,1),1,0),88) > SUM(IF(C < REF(C,1),1,0),88);
			A40.Name = "A40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			var B45 = SUM(IF(C > REF(C,1),1,0),99) < SUM(IF(C < REF(C,1),1,0),99);
			B45.Name = "B45";
			var A45 = SUM(IF(C > REF(C,1),1,0),99) > SUM(IF(C < REF(C,1),1,0),99);
			A45.Name = "A45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			var B50 = SUM(IF(C > REF(C,1),1,0),110) < SUM(IF(C < REF(C,1),1,0),110);
			B50.Name = "B50";
			var A50 = SUM(IF(C > REF(C,1),1,0),110) > SUM(IF(C < REF(C,1),1,0),110);
			A50.Name = "A50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// Each long band adds 10, so seven long bands score 70, and the score moves only in
			// steps of 10.
			var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Averages Total over 3 bars, so 60, 70 and 80 give 70.
			var TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Marks the bar where Total crosses above 50, which means at least six of the ten
			// bands lean up.
			var Event = CROSSABOVE(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorGreen");
			// Event is the only series packaged, so it is the single result the caller receives.
			return new FormulaPackage(new FormulaData[] { Event },"");
        }

		public override string LongName
        {
			get {return "Event";}
        }

		public override string Description
        {
			get {return "";}
        }
    }
}
