/*
 * Builds a signal that counts how many of ten money flow index lengths (5 to 50 bars, in steps of
 * 5) are at or above 50. It then marks the bars where that count crosses above its own 3-bar
 * average. Run derives typical price and money flow, and splits flow by whether typical price rose
 * against the prior bar. Each length's ratio becomes an index, the index becomes a 0/1 flag, and
 * the flags are summed into a 0 to 100 score. Only the crossing series is returned.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


namespace VALLATRO.HK
{  
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Money_Flow_Index_5_Thru_50_LANDANIX : FormulaBase
  {
			public HK_Oracle_Bands_Money_Flow_Index_5_Thru_50_LANDANIX()
			{
			}   
      
      public override FormulaPackage Run(IDataProvider DP)
			{
        // Assigned before any series is read, so HIGH, LOW, CLOSE and V below come from DP.
        this.DataProvider = DP;
        
				// Typical price is the mean of high, low and close; for example 12, 9 and 9 give
				// 10.
				FormulaData TP = (HIGH + LOW + CLOSE) / (FormulaData)3.0;
				TP.Name = "TP";

				FormulaData LTP = FormulaBase.REF(TP, 1.0);
				LTP.Name = "LTP";

				FormulaData MF = TP * (V);
				MF.Name = "MF";

				// Flow counts as positive only when typical price strictly rises against the
				// previous bar (LTP). An unchanged price goes to NMF instead, so no bar's flow
				// lands in both series.
				FormulaData PMF = FormulaBase.IF(TP > LTP, MF, 0.0);
				PMF.Name = "PMF";

				FormulaData NMF = FormulaBase.IF(TP <= LTP, MF, 0.0);
				NMF.Name = "NMF";

				// Ratio of the 5-bar MA of positive flow to the 5-bar MA of negative flow; the
				// same steps repeat for 10 through 50 bars.
				FormulaData MR5 = FormulaBase.MA(PMF, 5.0) / FormulaBase.MA(NMF, 5.0);
				MR5.Name = "MR5";

				// An MR5 of 3 gives 100 - 100/4 = 75, and an MR5 of 1 gives exactly 50.
				FormulaData MFI5 = 100.0 - (FormulaData)(100.0) / (1.0 + MR5);
				MFI5.Name = "MFI5";

				FormulaData MR10 = FormulaBase.MA(PMF, 10.0) / FormulaBase.MA(NMF, 10.0);
				MR10.Name = "MR10";

				FormulaData MFI10 = 100.0 - (FormulaData)(100.0) / (1.0 + MR10);
				MFI10.Name = "MFI10";

				FormulaData MR15 = FormulaBase.MA(PMF, 15.0) / FormulaBase.MA(NMF, 15.0);
				MR15.Name = "MR15";

				FormulaData MFI15 = 100.0 - (FormulaData)(100.0) / (1.0 + MR15);
				MFI15.Name = "MFI15";

				FormulaData MR20 = FormulaBase.MA(PMF, 20.0) / FormulaBase.MA(NMF, 20.0);
				MR20.Name = "MR20";

				FormulaData MFI20 = 100.0 - (FormulaData)(100.0) / (1.0 + MR20);
				MFI20.Name = "MFI20";

				FormulaData MR25 = FormulaBase.MA(PMF, 25.0) / FormulaBase.MA(NMF, 25.0);
				MR25.Name = "MR25";

				FormulaData MFI25 = 100.0 - (FormulaData)(100.0) / (1.0 + MR25);
				MFI25.Name = "MFI25";

				FormulaData MR30 = FormulaBase.MA(PMF, 30.0) / FormulaBase.MA(NMF, 30.0);
				MR30.Name = "MR30";

				FormulaData MFI30 = 100.0 - (FormulaData)(100.0) / (1.0 + MR30);
				MFI30.Name = "MFI30";

				FormulaData MR35 = FormulaBase.MA(PMF, 35.0) / FormulaBase.MA(NMF, 35.0);
				MR35.Name = "MR35";

				FormulaData MFI35 = 100.0 - (FormulaData)(100.0) / (1.0 + MR35);
				MFI35.Name = "MFI35";

				FormulaData MR40 = FormulaBase.MA(PMF, 40.0) / FormulaBase.MA(NMF, 40.0);
				MR40.Name = "MR40";

				FormulaData MFI40 = 100.0 - (FormulaData)(100.0) / (1.0 + MR40);
				MFI40.Name = "MFI40";

				FormulaData MR45 = FormulaBase.MA(PMF, 45.0) / FormulaBase.MA(NMF, 45.0);
				MR45.Name = "MR45";

				FormulaData MFI45 = 100.0 - (FormulaData)(100.0) / (1.0 + MR45);
				MFI45.Name = "MFI45";

				FormulaData MR50 = FormulaBase.MA(PMF, 50.0) / FormulaBase.MA(NMF, 50.0);
				MR50.Name = "MR50";

				FormulaData MFI50 = 100.0 - (FormulaData)(100.0) / (1.0 + MR50);
				MFI50.Name = "MFI50";

				// For a non-negative ratio, MFI5 >= 50 holds exactly when MR5 >= 1, so the flag
				// marks bars where average positive flow is at least average negative flow.
				FormulaData A5 = FormulaBase.IF(MFI5  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A5.Name = "A5";

				FormulaData A10 = FormulaBase.IF(MFI10  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A10.Name = "A10";

				FormulaData A15 = FormulaBase.IF(MFI15  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A15.Name = "A15";

				FormulaData A20 = FormulaBase.IF(MFI20  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A20.Name = "A20";

				FormulaData A25 = FormulaBase.IF(MFI25  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A25.Name = "A25";

				FormulaData A30 = FormulaBase.IF(MFI30  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A30.Name = "A30";

				FormulaData A35 = FormulaBase.IF(MFI35  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A35.Name = "A35";

				FormulaData A40 = FormulaBase.IF(MFI40  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A40.Name = "A40";

				FormulaData A45 = FormulaBase.IF(MFI45  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A45.Name = "A45";

				FormulaData A50 = FormulaBase.IF(MFI50  >= (FormulaData)(50.0), (FormulaData)(1.0), (FormulaData)(0.0));
				A50.Name = "A50";

				// Ten 0/1 flags times 10 give a score in steps of 10; seven flagged lengths give
				// 70.
				FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)(10.0);
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");

				FormulaData TotalA = FormulaBase.MA(Total, 3.0);
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width2,ColorRed");
				// Compares the score with its 3-bar MA from the line above, not with a fixed
				// level.
				FormulaData Event = FormulaBase.CROSSABOVE(Total, TotalA);

				Event.Name = "Event";
				Event.SetAttrs("ColorGreen");

				return new FormulaPackage(new FormulaData[]{Event}, "");            
      }

      /// <summary>
      /// Reported name matches the returned series' name.
      /// </summary>
      public override string LongName
			{
				get{
					return "Event";
				}
			}
      
      public override string Description
			{
				get{
					return "";
				}
			}
		}
}
