/*
 * Both classes compute a multi-period Money Flow Index ladder from price and volume and emit one
 * event series. Each Run call first derives the typical price, then splits its price-times-volume
 * flow into positive and negative parts by comparing it with the prior bar. It turns ten MFI
 * values into 0/1 flags at the 50 level and scales their sum to a 0–100 Total. The two classes
 * differ in their MA periods and in the final crossing test.
 */
using System.Windows;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Both formulas carry the same "HK" category and report "Event" as LongName, so they differ
	/// only by class name.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_3_Thru_30_XBS : FormulaBase
	{
		#region Properties
		public override string LongName{
			get{
				return "Event";
			}
		}
		public override string Description{
			get{
				return "";
			}
		}
		#endregion

		//--- Constructor
		public HK_Oracle_Bands_Money_Flow_Index_3_Thru_30_XBS()
		{
		}

		/// <summary>
		/// Runs as one forward chain of series expressions. Each named intermediate feeds the next,
		/// and only the last one is returned.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP )
		{
			// Assigned before any series is read, so that HIGH, LOW, CLOSE and V come from the
			// provider passed in.
			base.DataProvider = DP;

			// Typical price. For example, high 12, low 9 and close 12 give (12+9+12)/3 = 11.
			FormulaData TP = ( HIGH + LOW + CLOSE ) / 3.0 ;
			TP.Name = "TP";
			FormulaData LTP = REF ( TP , 1 ) ;
			LTP.Name = "LTP";
			FormulaData MF = TP * V ;
			MF.Name = "MF";
			// A bar counts as positive flow only when its typical price strictly rose from the
			// previous bar.
			FormulaData PMF = IF(TP > LTP,MF,0) ;
			PMF.Name = "PMF";
			// Uses <= so that bars with an unchanged typical price count as negative flow, and
			// every bar's MF lands on exactly one side.
			FormulaData NMF = IF(TP<=LTP,MF,0);
			NMF.Name = "NMF";
			// The suffixes 5 to 50 label the ten ladder steps. The MA periods actually used here
			// run from 3 to 30 in steps of 3.
			FormulaData MR5 = MA(PMF,3)/MA(NMF,3);
			MR5.Name = "MR5";
			// Converts the flow ratio to a 0–100 scale. For example, MR5 = 3 gives 100 - 100/4 =
			// 75, and MR5 = 1 gives exactly 50.
			FormulaData MFI5 = 100-100/(1+MR5);
			MFI5.Name = "MFI5";
			FormulaData MR10 = MA(PMF,6)/MA(NMF,6);
			MR10.Name = "MR10";
			FormulaData MFI10 = 100-100/(1+MR10);
			MFI10.Name = "MFI10";
			FormulaData MR15 = MA(PMF,9)/MA(NMF,9);
			MR15.Name = "MR15";
			FormulaData MFI15 = 100-100/(1+MR15);
			MFI15.Name = "MFI15";
			FormulaData MR20 = MA(PMF,12)/MA(NMF,12);
			MR20.Name = "MR20";
			FormulaData MFI20 = 100- 100/(1+MR20);
			MFI20.Name = "MFI20";
			FormulaData MR25 = MA(PMF,15) /MA(NMF,15);
			MR25.Name = "MR25";
			FormulaData	MFI25 = 100-100/(1+MR25);
			MFI25.Name = "MFI25";
			FormulaData	MR30 = MA(PMF,18)/MA(NMF,18);
			MR30.Name = "MR30";
			FormulaData	MFI30 = 100-100/(1+MR30);
			MFI30.Name = "MFI30";
			FormulaData	MR35 = MA(PMF,21)/MA(NMF,21);
			MR35.Name = "MR35";
			FormulaData	MFI35 =	100-100/(1+MR35);
			MFI35.Name = "MFI35";
			FormulaData	MR40 = MA(PMF,24)/MA(NMF,24);
			MR40.Name = "MR40";
			FormulaData	MFI40 =	100-100/(1+MR40);
			MFI40.Name = "MFI40";
			FormulaData	MR45 = MA(PMF,27)/MA(NMF,27);
			MR45.Name = "MR45";
			FormulaData	MFI45 =	100-100/(1+MR45);
			MFI45.Name = "MFI45";
			FormulaData	MR50 = MA(PMF,30)/MA(NMF,30);
			MR50.Name = "MR50";
			FormulaData	MFI50 =	100-100/(1+MR50);
			MFI50.Name = "MFI50";

			// Each flag is 1 when its MFI is at or above 50. Equal positive and negative averages
			// therefore still count as 1.
			FormulaData	A5 = IF(MFI5>=50,1,0);
			A5.Name = "A5";
			FormulaData	A10 = IF(MFI10>=50,1,0);
			A10.Name = "A10";
			FormulaData	A15 = IF(MFI15>=50,1,0);
			A15.Name = "A15";
			FormulaData	A20 = IF(MFI20>=50,1,0);
			A20.Name = "A20";
			FormulaData	A25 = IF(MFI25>=50,1,0);
			A25.Name = "A25";
			FormulaData	A30 = IF(MFI30>=50,1,0);
			A30.Name = "A30";
			FormulaData	A35 = IF(MFI35>=50,1,0);
			A35.Name = "A35";
			FormulaData	A40 = IF(MFI40>=50,1,0);
			A40.Name = "A40";
			FormulaData	A45 = IF(MFI45>=50,1,0);
			A45.Name = "A45";
			FormulaData	A50 = IF(MFI50>=50,1,0);
			A50.Name = "A50";

			// Ten 0/1 flags times 10 give 0 to 100 in steps of 10. For example, seven flags set
			// gives a Total of 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData	TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Compares Total with its own 3-period MA, so the event depends on recent changes in
			// Total rather than on a fixed level.
			FormulaData Event = CROSSBELOW(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			// Event is the only series placed in the package.
			return new FormulaPackage( new FormulaData[]{ 
										 Event, 
										 },
									  "" );	
		}

	}

	/// <summary>
	/// Same calculation chain as the first class, with longer MA periods and a fixed-level crossing
	/// test.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_4_Thru_40_XA50 : FormulaBase
	{
		#region Properties
		public override string LongName{
			get{
				return "Event";
			}
		}
		public override string Description{
			get{
				return "";
			}
		}
		#endregion

		//--- Constructor
		public HK_Oracle_Bands_Money_Flow_Index_4_Thru_40_XA50()
		{
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			base.DataProvider = DP;

			FormulaData TP = ( HIGH + LOW + CLOSE ) / 3.0 ;
			TP.Name = "TP";
			FormulaData LTP = REF ( TP , 1 ) ;
			LTP.Name = "LTP";
			FormulaData MF = TP * V ;
			MF.Name = "MF";
			FormulaData PMF = IF(TP > LTP,MF,0) ;
			PMF.Name = "PMF";
			FormulaData NMF = IF(TP<=LTP,MF,0);
			NMF.Name = "NMF";
			// In this class the ladder's MA periods run from 4 to 40 in steps of 4.
			FormulaData MR5 = MA(PMF,4)/MA(NMF,4);
			MR5.Name = "MR5";
			FormulaData MFI5 = 100-100/(1+MR5);
			MFI5.Name = "MFI5";
			FormulaData MR10 = MA(PMF,8)/MA(NMF,8);
			MR10.Name = "MR10";
			FormulaData MFI10 = 100-100/(1+MR10);
			MFI10.Name = "MFI10";
			FormulaData MR15 = MA(PMF,12)/MA(NMF,12);
			MR15.Name = "MR15";
			FormulaData MFI15 = 100-100/(1+MR15);
			MFI15.Name = "MFI15";
			FormulaData MR20 = MA(PMF,16)/MA(NMF,16);
			MR20.Name = "MR20";
			FormulaData MFI20 = 100- 100/(1+MR20);
			MFI20.Name = "MFI20";
			FormulaData MR25 = MA(PMF,20)/MA(NMF,20);
			MR25.Name = "MR25";
			FormulaData	MFI25 = 100-100/(1+MR25);
			MFI25.Name = "MFI25";
			FormulaData	MR30 = MA(PMF,24)/MA(NMF,24);
			MR30.Name = "MR30";
			FormulaData	MFI30 = 100-100/(1+MR30);
			MFI30.Name = "MFI30";
			FormulaData	MR35 = MA(PMF,28)/MA(NMF,28);
			MR35.Name = "MR35";
			FormulaData	MFI35 =  100-100/(1+MR35);
			MFI35.Name = "MFI35";
			FormulaData	MR40 = MA(PMF,32)/MA(NMF,32);
			MR40.Name = "MR40";
			FormulaData	MFI40 = 100-100/(1+MR40);
			MFI40.Name = "MFI40";
			FormulaData	MR45 = MA(PMF,36)/MA(NMF,36);
			MR45.Name = "MR45";
			FormulaData	MFI45 = 100-100/(1+MR45);
			MFI45.Name = "MFI45";
			FormulaData	MR50 = MA(PMF,40)/MA(NMF,40);
			MR50.Name = "MR50";
			FormulaData	MFI50 = 100-100/(1+MR50);
			MFI50.Name = "MFI50";

			FormulaData	A5 = IF(MFI5>=50,1,0);
			A5.Name = "A5";
			FormulaData	A10 = IF(MFI10>=50,1,0);
			A10.Name = "A10";
			FormulaData	A15 = IF(MFI15>=50,1,0);
			A15.Name = "A15";
			FormulaData	A20 = IF(MFI20>=50,1,0);
			A20.Name = "A20";
			FormulaData	A25 = IF(MFI25>=50,1,0);
			A25.Name = "A25";
			FormulaData	A30 = IF(MFI30>=50,1,0);
			A30.Name = "A30";
			FormulaData	A35 = IF(MFI35>=50,1,0);
			A35.Name = "A35";
			FormulaData	A40 = IF(MFI40>=50,1,0);
			A40.Name = "A40";
			FormulaData	A45 = IF(MFI45>=50,1,0);
			A45.Name = "A45";
			FormulaData	A50 = IF(MFI50>=50,1,0);
			A50.Name = "A50";

			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData	TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Crosses against the constant 50, the midpoint of the 0–100 Total. At least five of
			// the ten flags must be set on the crossing bar.
			FormulaData Event = CROSSABOVE(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			return new FormulaPackage( new FormulaData[]{ 
										 Event, 
										 },
									  "" );	
		}

	}
}
