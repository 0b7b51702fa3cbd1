/*
 * Ranks the order of four EMAs of each bar's mean price into a score from -5 to 5. It flags bars
 * where that score is positive and the close crosses below a volatility stop line. Run computes
 * everything in one pass: the OHLC mean, four EMAs over periods N1 to N4, per-order scores, their
 * sum, and six stop lines. The stop lines come from the 20-bar average and standard deviation of
 * the two-bar range. Only Event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using System.ComponentModel;
using System.Xml.Serialization;


using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// An indicator whose N1 to N4 parameters set the EMA periods used by Run.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Dev_Stop_w_EMA_Rank_XBV3_Bull_Trend : FormulaBase
	{
	    /// <summary>
	    /// These hold the integer parameters registered in the constructor and serve as EMA
	    /// periods, 5, 20, 60 and 120 by default.
	    /// </summary>
	    public double N1;
	    public double N2;
	    public double N3;
	    public double N4;
	    
		/// <summary>
		/// Each parameter is registered with a default and two bound strings. Their ranges overlap,
		/// so N1 can exceed N2, which changes which EMA is fastest.
		/// </summary>
		public HK_Dev_Stop_w_EMA_Rank_XBV3_Bull_Trend()
		{
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
			AddParam("N4", "120", "16", "350", "", FormulaParamType.Int);
		}
		
		/// <summary>
		/// Derives all series from the provider's bars; the result package carries Event alone.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
		    // Assigned before O, H, L and C are used below.
		    DataProvider=DP;
		    
	        FormulaData Price = (O + H + L + C) / 4; 
            Price.Name = "Price";            
            // Despite the names, SMA1 to SMA4 are EMAs of the OHLC mean.
            FormulaData SMA1 = EMA( Price, N1);
            SMA1.Name = "SMA1";            
            FormulaData SMA2 = EMA( Price, N2);
            SMA2.Name = "SMA2";            
            FormulaData SMA3 = EMA( Price, N3);
            SMA3.Name = "SMA3";            
            FormulaData SMA4 = EMA( Price, N4);
            SMA4.Name = "SMA4";
            
            // Each term requires one full strict order of the EMAs, so the terms cannot overlap.
            // Equal EMAs fail every comparison, so a tie scores 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,5, 0); P5.Name = "P5";P5.SetAttrs("Width2,PointDot,ColorGreen");            
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4";P4.SetAttrs("Width2,PointDot,ColorGreen");            
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
            
            // The negative terms list the reversed orders of the positive terms, with opposite
            // sign.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5";M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4";M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3";M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1";M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total takes exactly one value from -5 to 5. For example, SMA2 > SMA1 > SMA3 > SMA4
            // matches only Con4C and gives 4, while SMA3 > SMA1 > SMA4 > SMA2 matches nothing and
            // gives 0.
            FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name = "Total";Total.SetAttrs("ColorStick,ColorBlack");
            // The range here spans two bars: the highest high minus the lowest low of the current
            // and previous bar. AVTR averages it over 20 bars, and SD measures its 20-bar
            // deviation.
            FormulaData AVTR = MA( HHV(H,2)-LLV(L,2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD( HHV(H,2)-LLV(L,2), 20); SD.Name = "SD";
            // When Total is positive, each line is the 20-bar highest of the high less AVTR plus
            // k·SD, below price. When Total is 0 or negative, it is the 20-bar lowest of the low
            // plus that offset, above price. k runs from 4 for Val6 to -1 for Val1.
            FormulaData Val6 = IF(Total > 0,HHV(H - AVTR-4*SD,20),LLV(L + AVTR+4*SD,20) ); Val6.Name = "Val6";Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0,HHV(H - AVTR-3*SD,20),LLV(L + AVTR+3*SD,20) ); Val5.Name = "Val5";Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(Total > 0,HHV(H - AVTR-2*SD,20),LLV(L + AVTR+2*SD,20) ); Val4.Name = "Val4";Val4.SetAttrs("crossdot");
            // With AVTR 2 and SD 0.5, a positive-score bar with high 100 adds 97.5, and Val3 keeps
            // the largest such value over 20 bars.
            FormulaData Val3 = IF(Total > 0,HHV(H - AVTR-1*SD,20),LLV(L + AVTR+1*SD,20) ); Val3.Name = "Val3";Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0,HHV(H - AVTR,20),LLV(L + AVTR,20) ); Val2.Name = "Val2";Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF(Total > 0,HHV(H - AVTR+1*SD,20),LLV(L + AVTR-1*SD,20) ); Val1.Name = "Val1";Val1.SetAttrs("crossdot");
            
            // Total is positive here, so Val3 is the below-price line on this bar, and Event marks
            // a close falling through it in a rising-score order.
            FormulaData Event = Total >0 & CROSSBELOW(C, Val3); Event.Name = "Event";Event.SetAttrs("ColorRed");
            
			// The score and stop lines stay inside Run; only Event is returned.
			FormulaData[] returnVal_DP = new FormulaData[1] { Event }; 
			return new FormulaPackage(returnVal_DP, "");
		}
		

	    /// <summary>
	    /// The display name repeats the returned series name, and Description is empty.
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
