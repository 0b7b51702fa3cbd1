/*
 * Scores momentum across ten lookbacks and marks the bars where that score turns up. For each
 * lookback from 5 to 50 bars in steps of 5, the close's percent change is compared with its own
 * moving average. Each comparison gives 1 or 0, and the ten results are scaled into a 0–100 score.
 * Only the score crossing above its 3-bar average is returned.
 */
using System.Data.OleDb;
using System.Data.SqlClient;



using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_ROC_v2_5_Thru_50_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_ROC_v2_5_Thru_50_LANDANIX()
		{
		}

		// abstract implementation
		public override FormulaPackage Run(IDataProvider  DP)
		{
			// Set before any series is built, since DP is the only bar data handed to Run.
			this.DataProvider = DP;

			// Percent change of the close against the close 5 bars back; e.g. 110 now and 100 then
			// gives (110-100)/100*100 = 10. The same pattern repeats for 10 through 50.
			FormulaData ROC5 = (CLOSE- REF(CLOSE,5))/REF(CLOSE,5)*100;
			ROC5.Name = "ROC5";
			// Each ROC is smoothed over roughly half its own lookback (3 for 5, 25 for 50), so the
			// longer averages react more slowly.
			FormulaData ROCMA5 = MA(ROC5,3);
			ROCMA5.Name = "ROCMA5";
			FormulaData ROC10 = (CLOSE- REF(CLOSE,10))/REF(CLOSE,10)*100;
			ROC10.Name = "ROC10";
			FormulaData ROCMA10 = MA(ROC10,5);
			ROCMA10.Name = "ROCMA10";
			FormulaData ROC15 = (CLOSE- REF(CLOSE,15))/REF(CLOSE,15)*100;
			ROC15.Name = "ROC15";
			FormulaData ROCMA15 =MA(ROC15,7);
			ROCMA15.Name = "ROCMA15";
			FormulaData ROC20 = (CLOSE- REF(CLOSE,20))/REF(CLOSE,20)*100;
			ROC20.Name = "ROC20";
			FormulaData ROCMA20 = MA(ROC20,10);
			ROCMA20.Name = "ROCMA20";
			FormulaData ROC25 = (CLOSE- REF(CLOSE,25))/REF(CLOSE,25)*100;
			ROC25.Name = "ROC25";
			FormulaData ROCMA25 = MA(ROC25,12);
			ROCMA25.Name = "ROCMA25";
			FormulaData ROC30 = (CLOSE- REF(CLOSE,30))/REF(CLOSE,30)*100;
			ROC30.Name = "ROC30";
			FormulaData ROCMA30 = MA(ROC30,15);
			ROCMA30.Name = "ROCMA30";
			FormulaData ROC35 = (CLOSE- REF(CLOSE,35))/REF(CLOSE,35)*100;
			ROC35.Name = "ROC35";
			FormulaData ROCMA35 = MA(ROC35,17);
			ROCMA35.Name = "ROCMA35";
			FormulaData ROC40 = (CLOSE- REF(CLOSE,40))/REF(CLOSE,40)*100;
			ROC40.Name = "ROC40";
			FormulaData ROCMA40 = MA(ROC40,20);
			ROCMA40.Name = "ROCMA40";
			FormulaData ROC45 = (CLOSE- REF(CLOSE,45))/REF(CLOSE,45)*100;
			ROC45.Name = "ROC45";
			FormulaData ROCMA45 = MA(ROC45,22);
			ROCMA45.Name = "ROCMA45";
			FormulaData ROC50 = (CLOSE- REF(CLOSE,50))/REF(CLOSE,50)*100;
			ROC50.Name = "ROC50";
			FormulaData ROCMA50 = MA(ROC50,25);
			ROCMA50.Name = "ROCMA50";

			// A flag is 1 while its ROC is at or above its average, with ties counting as 1, and 0
			// otherwise.
			FormulaData A5 = IF(ROC5>=ROCMA5,1,0);
			A5.Name = "A5";
			FormulaData A10 = IF(ROC10>=ROCMA10,1,0);
			A10.Name = "A10";
			FormulaData A15 = IF(ROC15>=ROCMA15,1,0);
			A15.Name = "A15";
			FormulaData A20 = IF(ROC20>=ROCMA20,1,0);
			A20.Name = "A20";
			FormulaData A25 = IF(ROC25>=ROCMA25,1,0);
			A25.Name = "A25";
			FormulaData A30 = IF(ROC30>=ROCMA30,1,0);
			A30.Name = "A30";
			FormulaData A35 = IF(ROC35>=ROCMA35,1,0);
			A35.Name = "A35";
			FormulaData A40 = IF(ROC40>=ROCMA40,1,0);
			A40.Name = "A40";
			FormulaData A45 = IF(ROC45>=ROCMA45,1,0);
			A45.Name = "A45";
			FormulaData A50 = IF(ROC50>=ROCMA50,1,0);
			A50.Name = "A50";			
			
			// Ten flags times 10 keeps the score in steps of 10 from 0 to 100; e.g. seven flags
			// set gives 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Fires on the bar where the score moves above its 3-bar average.
			FormulaData EVENT =  CROSSABOVE(Total,TotalA);
			EVENT.Name = "Event";
			EVENT.SetAttrs("ColorGreen");
			
			// Only the crossover series is packaged, and the other series feed into it.
			return
				new FormulaPackage(
					new FormulaData[] 
				{
					EVENT
				},"");
		}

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
