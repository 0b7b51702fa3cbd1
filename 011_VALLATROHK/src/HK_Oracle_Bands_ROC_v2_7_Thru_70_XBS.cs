/*
 * Scores ten rate-of-change momentum series and flags the bars where that score turns down. Each
 * series compares today's close with the close 7, 14, … 70 bars back as a percent, and is then
 * smoothed by a moving average over half its lookback. Each series scores 1 when it is at or above
 * its own average. Ten times the sum of these scores becomes Total. Only the bars where Total
 * crosses below its 3-bar average are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v2_7_Thru_70_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {    
            DataProvider = DP;
            
			// Percent change against the close 7 bars back; for example, a close of 110 against an
			// earlier 100 gives (110-100)/100*100 = 10.
			FormulaData ROC5 = (CLOSE-REF(CLOSE,7))/REF(CLOSE,7)*100;
			ROC5.Name="ROC5";
			
			// Each average's period is half its lookback, rounded down: 7→3, 21→10, 35→17, 70→35.
			FormulaData ROCMA5 = MA(ROC5,3);
			ROCMA5.Name="ROCMA5";

			FormulaData ROC10 = (CLOSE-REF(CLOSE,14))/REF(CLOSE,14)*100;
			ROC10.Name="ROC10";
			
			FormulaData ROCMA10 = MA(ROC10,7);
			ROCMA10.Name="ROCMA10";
			
			FormulaData ROC15 = (CLOSE-REF(CLOSE,21))/REF(CLOSE,21)*100;
			ROC15.Name="ROC15";
			
			FormulaData ROCMA15 = MA(ROC15,10);
			ROCMA15.Name="ROCMA15";
			
			FormulaData ROC20 = (CLOSE-REF(CLOSE,28))/REF(CLOSE,28)*100;
			ROC20.Name="ROC20";
			
			FormulaData ROCMA20 = MA(ROC20,14);
			ROCMA20.Name="ROCMA20";
			
			FormulaData ROC25 = (CLOSE-REF(CLOSE,35))/REF(CLOSE,35)*100;
			ROC25.Name="ROC25";
			
			FormulaData ROCMA25 = MA(ROC25,17);
			ROCMA25.Name="ROCMA25";
			
			FormulaData ROC30=  (CLOSE-REF(CLOSE,42))/REF(CLOSE,42)*100;
			ROC30.Name="ROC30";
			
			FormulaData ROCMA30 = MA(ROC30,21);
			ROCMA30.Name="ROCMA30";
			
			FormulaData ROC35=  (CLOSE-REF(CLOSE,49))/REF(CLOSE,49)*100;
			ROC35.Name="ROC35";
			
			FormulaData ROCMA35 = MA(ROC35,24);
			ROCMA35.Name="ROCMA35";
			
			FormulaData ROC40=  (CLOSE-REF(CLOSE,56))/REF(CLOSE,56)*100;
			ROC40.Name="ROC40";
			
			FormulaData ROCMA40 = MA(ROC40,28);
			ROCMA40.Name="ROCMA40";
			
			FormulaData ROC45=  (CLOSE-REF(CLOSE,63))/REF(CLOSE,63)*100;
			ROC45.Name="ROC45";
			
			FormulaData ROCMA45 = MA(ROC45,31);
			ROCMA45.Name="ROCMA45";
			
			FormulaData ROC50=  (CLOSE-REF(CLOSE,70))/REF(CLOSE,70)*100;
			ROC50.Name="ROC50";
			
			FormulaData ROCMA50 = MA(ROC50,35);
			ROCMA50.Name="ROCMA50";
			
			// Ties count as 1, so a series that sits exactly on its average still adds to Total.
			FormulaData A5 = IF(ROC5>=ROCMA5,1,0);
			A5.Name="A5";
			
			FormulaData A10 = IF(ROC10>=ROCMA10,1,0);
			A10.Name="A10";
			
			FormulaData A15 = IF(ROC15>=ROCMA15,1,0);
			A15.Name="A15";
			
			FormulaData A20 = IF(ROC20>=ROCMA20,1,0);
			A20.Name="A20";
			
			FormulaData A25 = IF(ROC25>=ROCMA25,1,0);
			A25.Name="A25";
			
			FormulaData A30 = IF(ROC30>=ROCMA30,1,0);
			A30.Name="A30";
        	
			FormulaData A35 = IF(ROC35>=ROCMA35,1,0);
			A35.Name="A35";
			
			FormulaData A40 = IF(ROC40>=ROCMA40,1,0);
			A40.Name="A40";
			
			FormulaData A45 = IF(ROC45>=ROCMA45,1,0);
			A45.Name="A45";
			
			FormulaData A50 = IF(ROC50>=ROCMA50,1,0);
			A50.Name="A50";
			
			// Ten 0/1 flags times 10 give a 0–100 score in steps of 10; seven flags set gives 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			// Three-bar average of Total, the line that Event tests Total against.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Crossing below its own average marks a drop in the share of series that are above
			// their averages.
			FormulaData Event = CROSSBELOW(Total,TotalA);
			Event.Name="Event";
			Event.SetAttrs("ColorRed");

            // Event is the only series in the returned package.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
