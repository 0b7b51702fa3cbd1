/*
 * Builds a trend score in steps of 10 from ten EMAs with periods 4 through 40, and emits one Event
 * series that is true on bars where that score climbs past a fixed threshold. Each period yields a
 * pair of rise and fall tests against the prior bar. BARSSINCE turns each pair into Long and Short
 * flags, and the ten Long flags are summed and scaled by 10 into Total. Run must assign the data
 * provider first; each later series is then built in order from earlier ones.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Same ten-EMA trend score as the LANDANIX script, but Event fires when the score crosses a fixed
    /// level of 50 instead of its moving average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_4_Thru_40_XA50 : FormulaBase
    {

        public HK_Oracle_Bands_PS_EMA_4_Thru_40_XA50()
        {

        }

        /// <summary>
        /// Rebuilds all series on every call. Their order matters only where one series reads
        /// another, as Total reads the Long flags and Event reads Total.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built so that every call below works on this
            // provider's bars.
            DataProvider = DP;
		
		
//XA50

//	A5:EMA(C,4)>REF(EMA(C,4),1); B5:EMA(C,4)<REF(EMA(C,4),1);
		var A5 = EMA(C,4)>REF(EMA(C,4),1);
		// A5 is true where the 4-period EMA exceeds its value one bar back, and B5 where it is
		// lower; a bar with an unchanged EMA leaves both false.
		A5.Name = "A5";
		var B5 = EMA(C,4)<REF(EMA(C,4),1);
		B5.Name = "B5";

//Long5:BARSSINCE(A5)<BARSSINCE(B5),COLORGREEN; Short5:BARSSINCE(A5)>BARSSINCE(B5),COLORRED;
		var Long5 = (BARSSINCE(A5)<BARSSINCE(B5));
		// Long5 compares how long ago each test last held. Example: A5 last true 1 bar ago and B5
		// last true 3 bars ago gives 1 < 3, so Long5 is true. If B5 is later the more recent of
		// the two, the comparison reverses and Long5 drops to false.
		Long5.Name = "Long5";
		Long5.SetAttrs("ColorGreen");
		var Short5 = (BARSSINCE(A5)>BARSSINCE(B5));
		// Because A5 and B5 exclude each other on any single bar, once both have occurred their
		// counts differ and exactly one of Long5 and Short5 holds. Before that, equal counts leave
		// both false.
		Short5.Name = "Short5";
		Short5.SetAttrs("ColorRed");
		
//    A10:EMA(C,8)>REF(EMA(C,8),1); B10:EMA(C,8)<REF(EMA(C,8),1);
		var A10 = EMA(C,8)>REF(EMA(C,8),1);
		// Each later block repeats the pattern with the EMA period raised by 4. The number in a
		// name follows its own step of 5, so the name does not give the period.
		A10.Name = "A10";
		var B10 = EMA(C,8)<REF(EMA(C,8),1);
		B10.Name = "B10";

//Long10:BARSSINCE(A10)<BARSSINCE(B10),COLORGREEN; Short10:BARSSINCE(A10)>BARSSINCE(B10),COLORRED;
		var Long10 = (BARSSINCE(A10)<BARSSINCE(B10));
		Long10.Name = "Long10";
		Long10.SetAttrs("ColorGreen");
		var Short10 = (BARSSINCE(A10)>BARSSINCE(B10));
		Short10.Name = "Short10";
		Short10.SetAttrs("ColorRed");

//    A15:EMA(C,12)>REF(EMA(C,12),1); B15:EMA(C,12)<REF(EMA(C,12),1);
		var A15 = EMA(C,12)>REF(EMA(C,12),1);
		A15.Name = "A15";
		var B15 = EMA(C,12)<REF(EMA(C,12),1);
		B15.Name = "B15";

//Long15:BARSSINCE(A15)<BARSSINCE(B15),COLORGREEN; Short15:BARSSINCE(A15)>BARSSINCE(B15),COLORRED;
		var Long15 = (BARSSINCE(A15)<BARSSINCE(B15));
		Long15.Name = "Long15";
		Long15.SetAttrs("ColorGreen");
		var Short15 = (BARSSINCE(A15)>BARSSINCE(B15));
		Short15.Name = "Short15";
		Short15.SetAttrs("ColorRed");

//    A20:EMA(C,16)>REF(EMA(C,16),1); B20:EMA(C,16)<REF(EMA(C,16),1);
		var A20 = EMA(C,16)>REF(EMA(C,16),1);
		A20.Name = "A20";
		var B20 = EMA(C,16)<REF(EMA(C,16),1);
		B20.Name = "B20";
		
//Long20:BARSSINCE(A20)<BARSSINCE(B20),COLORGREEN; Short20:BARSSINCE(A20)>BARSSINCE(B20),COLORRED;
		var Long20 = (BARSSINCE(A20)<BARSSINCE(B20));
		Long20.Name = "Long20";
		Long20.SetAttrs("ColorGreen");
		var Short20 = (BARSSINCE(A20)>BARSSINCE(B20));
		Short20.Name = "Short20";
		Short20.SetAttrs("ColorRed");
		
//    A25:EMA(C,20)>REF(EMA(C,20),1); B25:EMA(C,20)<REF(EMA(C,20),1);
		var A25 = EMA(C,20)>REF(EMA(C,20),1);
		A25.Name = "A25";
		var B25 = EMA(C,20)<REF(EMA(C,20),1);
		B25.Name = "B25";
		
//Long25:BARSSINCE(A25)<BARSSINCE(B25),COLORGREEN;Short25:BARSSINCE(A25)>BARSSINCE(B25),COLORRED;
		var Long25 = (BARSSINCE(A25)<BARSSINCE(B25));
		Long25.Name = "Long25";
		Long25.SetAttrs("ColorGreen");
		var Short25 = (BARSSINCE(A25)>BARSSINCE(B25));
		Short25.Name = "Short25";
		Short25.SetAttrs("ColorRed");
		
//    A30:EMA(C,24)>REF(EMA(C,24),1); B30:EMA(C,24)<REF(EMA(C,24),1);
		var A30 = EMA(C,24)>REF(EMA(C,24),1);
		A30.Name = "A30";
		var B30 = EMA(C,24)<REF(EMA(C,24),1);
		B30.Name = "B30";
		
//Long30:BARSSINCE(A30)<BARSSINCE(B30),COLORGREEN; Short30:BARSSINCE(A30)>BARSSINCE(B30),COLORRED;
		var Long30 = (BARSSINCE(A30)<BARSSINCE(B30));
		Long30.Name = "Long30";
		Long30.SetAttrs("ColorGreen");
		var Short30 = (BARSSINCE(A30)>BARSSINCE(B30));
		Short30.Name = "Short30";
		Short30.SetAttrs("ColorRed");
		
//    A35:EMA(C,28)>REF(EMA(C,28),1); B35:EMA(C,28)<REF(EMA(C,28),1);
		var A35 = EMA(C,28)>REF(EMA(C,28),1);
		A35.Name = "A35";
		var B35 = EMA(C,28)<REF(EMA(C,28),1);
		B35.Name = "B35";
		
//Long35:BARSSINCE(A35)<BARSSINCE(B35),COLORGREEN; Short35:BARSSINCE(A35)>BARSSINCE(B35),COLORRED;
		var Long35 = (BARSSINCE(A35)<BARSSINCE(B35));
		Long35.Name = "Long35";
		Long35.SetAttrs("ColorGreen");
		var Short35 = (BARSSINCE(A35)>BARSSINCE(B35));
		Short35.Name = "Short35";
		Short35.SetAttrs("ColorRed");
		
//    A40:EMA(C,32)>REF(EMA(C,32),1); B40:EMA(C,32)<REF(EMA(C,32),1);
		var A40 = EMA(C,32)>REF(EMA(C,32),1);
		A40.Name = "A40";
		var B40 = EMA(C,32)<REF(EMA(C,32),1);
		B40.Name = "B40";
		
//Long40:BARSSINCE(A40)<BARSSINCE(B40),COLORGREEN; Short40:BARSSINCE(A40)>BARSSINCE(B40),COLORRED;
		var Long40 = (BARSSINCE(A40)<BARSSINCE(B40));
		Long40.Name = "Long40";
		Long40.SetAttrs("ColorGreen");
		var Short40 = (BARSSINCE(A40)>BARSSINCE(B40));
		Short40.Name = "Short40";
		Short40.SetAttrs("ColorRed");
		
//    A45:EMA(C,36)>REF(EMA(C,36),1); B45:EMA(C,36)<REF(EMA(C,36),1);
		var A45 = EMA(C,36)>REF(EMA(C,36),1);
		A45.Name = "A45";
		var B45 = EMA(C,36)<REF(EMA(C,36),1);
		B45.Name = "B45";
		
//Long45:BARSSINCE(A45)<BARSSINCE(B45),COLORGREEN; Short45:BARSSINCE(A45)>BARSSINCE(B45),COLORRED;
		var Long45 = (BARSSINCE(A45)<BARSSINCE(B45));
		Long45.Name = "Long45";
		Long45.SetAttrs("ColorGreen");
		var Short45 = (BARSSINCE(A45)>BARSSINCE(B45));
		Short45.Name = "Short45";
		Short45.SetAttrs("ColorRed");
		
//    A50:EMA(C,40)>REF(EMA(C,40),1); B50:EMA(C,40)<REF(EMA(C,40),1);
		var A50 = EMA(C,40)>REF(EMA(C,40),1);
		// Final block, with period 40; Long50 supplies the tenth term of Total.
		A50.Name = "A50";
		var B50 = EMA(C,40)<REF(EMA(C,40),1);
		B50.Name = "B50";
		
//Long50:BARSSINCE(A50)<BARSSINCE(B50),COLORGREEN; Short50:BARSSINCE(A50)>BARSSINCE(B50),COLORRED;
		var Long50 = (BARSSINCE(A50)<BARSSINCE(B50));
		Long50.Name = "Long50";
		Long50.SetAttrs("ColorGreen");
		var Short50 = (BARSSINCE(A50)>BARSSINCE(B50));
		Short50.Name = "Short50";
		Short50.SetAttrs("ColorRed");
		
//   Total:(Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10, COLORBLACK;
		var Total = ((Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10);
		// Ten Long flags summed and scaled by 10. If a true flag counts as 1 and a false one as 0,
		// Total lies between 0 and 100; six up-trending periods give 60, for example.
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");
		
//   TotalA:MA(Total,3), COLORRED;
		var TotalA = MA(Total,3);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");
		
//    Event:CROSSABOVE(Total,50),COLORGREEN;
		var Event = CROSSABOVE(Total,50);
		// Because Total is a multiple of 10, crossing above 50 means the score must reach at least
		// 60 on the bar where Event fires, for example a move from 40 to 60 or from 50 to 70. A
		// score that holds at 50 cannot fire it.
		Event.Name = "Event";
		Event.SetAttrs("ColorGreen");


            // Event is the sole series returned; the others are visible only as steps in building
            // it.
            return new FormulaPackage(new FormulaData[] { Event}, "");
        }

        /// <summary>
        /// Display name, matching the single output series; Description below is empty.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }



    }



}
