/*
 * Defines chart formulas that each take a data provider in Run. Each one builds derived price
 * series with the base class's series functions, names them, and returns a chosen subset in a
 * FormulaPackage. Every Run assigns DataProvider before it reads C or CLOSE, so all series come
 * from that provider. Parameters registered in the constructors with AddParam share names with the
 * public fields that Run reads. The groups are: bar counts since fast/slow EMA crosses and MACD
 * zero crosses; monthly and windowed seasonal series handed to CYCLICMONTHALL and CYCLICDATAFROM;
 * bar counts since Kahuna events; and zigzag-based trend and pullback measures.
 */
using System;using System.Text.RegularExpressions;using System.Collections.Generic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO{
	/*MACD and EMA Crosses*/
	[UserCategory("MACD Divergence")]
	public class MD_BARSSINCE_EMACROSS_UP: FormulaBase
	{
		/// <summary>
		/// FASTPERIOD and SLOWPERIOD are the EMA lengths for close. They match the parameters
		/// registered below, which have defaults 8 and 21 and bounds 0 to 1000.
		/// </summary>
		public double FASTPERIOD;
		public double SLOWPERIOD;

		public MD_BARSSINCE_EMACROSS_UP()
		{
			AddParam("FASTPERIOD", "8", "0", "1000", "", FormulaParamType.INT);
			AddParam("SLOWPERIOD", "21", "0", "1000", "", FormulaParamType.INT);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// This must come first, because C and every series built from it are read through this
			// provider.
			DataProvider = DP;

			FormulaData FAST=EMA(C,FASTPERIOD);
			FAST.Name="FAST";
			FormulaData SLOW=EMA(C,SLOWPERIOD);
			SLOW.Name="SLOW";
			// FAST is the first argument here, the reverse of the down-cross class, so this flag
			// tracks the fast EMA crossing the slow one in the opposite sense.
			FormulaData LONGCROSSABOVE=CROSS(FAST,SLOW);
			LONGCROSSABOVE.Name="LONGCROSSABOVE";
			FormulaData BSCROSS = BARSSINCE(LONGCROSSABOVE);
			BSCROSS.Name="BSCROSS";
			// The gate keeps the count only while FAST stays strictly above SLOW. For example, if
			// the cross was 5 bars back and FAST is still above SLOW, BS is 5. On any bar where
			// FAST is at or below SLOW, BS is 0, so a count from an old cross never shows.
			FormulaData BS = IF((FAST>SLOW), BSCROSS,0);
			BS.Name="BS";


			// Only the gated count is returned; FAST, SLOW and the cross flag are intermediate
			// series.
			FormulaData[] outputs = { BS};
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "";}
		}
	}

		
	[UserCategory("MACD Divergence")]
	public class MD_BARSSINCE_EMACROSS_DN: FormulaBase
	{
		public double FASTPERIOD;
		public double SLOWPERIOD;

		public MD_BARSSINCE_EMACROSS_DN()
		{
			AddParam("FASTPERIOD", "8", "0", "1000", "", FormulaParamType.INT);
			AddParam("SLOWPERIOD", "21", "0", "1000", "", FormulaParamType.INT);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData FAST=EMA(C,FASTPERIOD);
			FAST.Name="FAST";
			FormulaData SLOW=EMA(C,SLOWPERIOD);
			SLOW.Name="SLOW";
			// The arguments are swapped relative to the up-cross class, with SLOW given first.
			FormulaData LONGCROSSBELOW=CROSS(SLOW,FAST);
			LONGCROSSBELOW.Name="LONGCROSSBELOW";

			FormulaData BSCROSS = BARSSINCE(LONGCROSSBELOW);
			BSCROSS.Name="BSCROSS";
			// This mirrors the up version: the count is nonzero only while FAST is strictly below
			// SLOW, and it reads 0 when the two are equal.
			FormulaData BS = IF((FAST<SLOW), BSCROSS,0);
			BS.Name="BS";


			FormulaData[] outputs = { BS};
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "";}
		}
	}

	[UserCategory("MACD Divergence")]
	public class MD_MACD_STATUS_SAVE: FormulaBase
	{
		public double FASTPERIOD;
		public double SLOWPERIOD;
		/// <summary>
		/// M is the length of the signal-line EMA, which is applied to MACD rather than to price.
		/// </summary>
		public double M;

		public MD_MACD_STATUS_SAVE()
		{
			AddParam("FASTPERIOD", "12", "1", "1000", "", FormulaParamType.INT);
			AddParam("SLOWPERIOD", "26", "1", "1000", "", FormulaParamType.INT);
			AddParam("M", "9", "1", "1000", "", FormulaParamType.INT);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The MACD line is the fast EMA of close minus the slow EMA. With defaults 12 and 26,
			// it is positive when the 12-bar EMA is above the 26-bar one.
			FormulaData MACD = EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD);
			MACD.Name="MACD";
			FormulaData SIG = EMA(MACD, M);
			SIG.Name="SIG";
			FormulaData HIST = MACD - SIG;
			HIST.Name="HIST";

			// Dividing by close scales MACD to price; for example, MACD 1.5 at close 50 gives
			// 0.03.
			FormulaData MACDPCT = MACD/C;
			MACDPCT.Name="MACDPCT";

			// This counts bars since CROSS(HIST,0); the gate comes on the next lines.
			FormulaData BSHISTUP=BARSSINCE(CROSS(HIST,0));
			BSHISTUP.Name="BSHISTUP";
			// IF builds a new series, so Name is set again on the result. On bars with HIST at or
			// below zero the up count is 0, and when HIST is exactly 0 both BSHISTUP and BSHISTDN
			// read 0.
			BSHISTUP=IF((HIST>0), BSHISTUP, 0);
			BSHISTUP.Name="BSHISTUP";


			FormulaData BSHISTDN=BARSSINCE(CROSS(0,HIST));
			BSHISTDN.Name="BSHISTDN";
			BSHISTDN=IF((HIST<0), BSHISTDN, 0);
			BSHISTDN.Name="BSHISTDN";



			// This repeats the histogram's up/down pattern for the MACD line against zero.
			FormulaData BSMACDUP=BARSSINCE(CROSS(MACD,0));
			BSMACDUP.Name="BSMACDUP";
			BSMACDUP=IF((MACD>0), BSMACDUP, 0);
			BSMACDUP.Name="BSMACDUP";


			FormulaData BSMACDDN=BARSSINCE(CROSS(0,MACD));
			BSMACDDN.Name="BSMACDDN";
			BSMACDDN=IF((MACD<0), BSMACDDN, 0);
			BSMACDDN.Name="BSMACDDN";


			// Returns eight series in this order. The up and down counts stay separate here,
			// whereas MD_MACD_STATUS merges each pair into one series.
			FormulaData[] outputs = { MACD, SIG, HIST, MACDPCT, BSHISTUP,BSHISTDN,BSMACDUP,BSMACDDN};
			return new FormulaPackage(outputs);
		}


		public override string LongName
		{
			get { return "MACD histogram and Zero line status";}
		}
		public override string Description
		{
			get { return "";}
		}
	}

	[UserCategory("MACD Divergence")]
	public class MD_MACD_STATUS: FormulaBase
	{
		public double FASTPERIOD;
		public double SLOWPERIOD;
		public double M;

		public MD_MACD_STATUS()
		{
			AddParam("FASTPERIOD", "12", "1", "1000", "", FormulaParamType.INT);
			AddParam("SLOWPERIOD", "26", "1", "1000", "", FormulaParamType.INT);
			AddParam("M", "9", "1", "1000", "", FormulaParamType.INT);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData MACD = EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD);
			MACD.Name="MACD";
			FormulaData SIG = EMA(MACD, M);
			SIG.Name="SIG";
			FormulaData HIST = MACD - SIG;
			HIST.Name="HIST";

			FormulaData MACDPCT = MACD/C;
			MACDPCT.Name="MACDPCT";
			// The histogram is scaled by close in the same way as MACDPCT; for example, HIST 0.2
			// at close 40 gives 0.005.
			FormulaData HISTPCT = HIST/C;
			HISTPCT.Name="HISTPCT";


			FormulaData BSHISTUP=BARSSINCE(CROSS(HIST,0));
			BSHISTUP.Name="BSHISTUP";

			FormulaData BSHISTDN=BARSSINCE(CROSS(0,HIST));
			BSHISTDN.Name="BSHISTDN";

			// This yields one series instead of two: the up count when HIST is above zero,
			// otherwise the down count. A bar with HIST exactly 0 therefore takes BSHISTDN.
			FormulaData BSHIST=IF((HIST>0), BSHISTUP,BSHISTDN);
			BSHIST.Name="BSHIST";


			FormulaData BSMACDUP=BARSSINCE(CROSS(MACD,0));
			BSMACDUP.Name="BSMACDUP";

			FormulaData BSMACDDN=BARSSINCE(CROSS(0,MACD));
			BSMACDDN.Name="BSMACDDN";

			// MACD uses the same selection, so MACD equal to 0 also falls to the down count.
			FormulaData BSMACD=IF((MACD>0), BSMACDUP,BSMACDDN);
			BSMACD.Name="BSMACD";


			FormulaData[] outputs = { MACD, SIG, HIST, MACDPCT, HISTPCT,BSHIST,BSMACD};
			return new FormulaPackage(outputs);
		}


		public override string LongName
		{
			get { return "MACD histogram and Zero line status";}
		}
		public override string Description
		{
			get { return "";}
		}
	}








	/*Seasonality*/
	[UserCategory("Seasonality")]
	[Timeframes(Expression = ">=D")]
	public class AnnualTrendAllMonths: FormulaBase
	{
		/// <summary>
		/// N is passed straight to CYCLICMONTHALL along with close; it has default 1 and bounds 1
		/// to 1000.
		/// </summary>
		public double N;

		public AnnualTrendAllMonths()
		{
			AddParam("N", "1", "1", "1000", "", FormulaParamType.INT);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// This repeats the class attribute's ">=D" timeframe expression at run time.
			TIMEFRAMES(">=D");

			// Each month gets three series (AVG, NUMUP and NUMDN), all taken from C and given
			// distinct names, and CYCLICMONTHALL below receives them as arguments.
			var JAN_AVG = C;
			JAN_AVG.Name = "JAN_AVG";

			var JAN_NUMUP = C;
			JAN_NUMUP.Name = "JAN_NUMUP";

			var JAN_NUMDN = C;
			JAN_NUMDN.Name = "JAN_NUMDN";



			var FEB_AVG = C;
			FEB_AVG.Name = "FEB_AVG";

			var FEB_NUMUP = C;
			FEB_NUMUP.Name = "FEB_NUMUP";

			var FEB_NUMDN = C;
			FEB_NUMDN.Name = "FEB_NUMDN";



			var MAR_AVG = C;
			MAR_AVG.Name = "MAR_AVG";

			var MAR_NUMUP = C;
			MAR_NUMUP.Name = "MAR_NUMUP";

			var MAR_NUMDN = C;
			MAR_NUMDN.Name = "MAR_NUMDN";



			var APR_AVG = C;
			APR_AVG.Name = "APR_AVG";

			var APR_NUMUP = C;
			APR_NUMUP.Name = "APR_NUMUP";

			var APR_NUMDN = C;
			APR_NUMDN.Name = "APR_NUMDN";



			var MAY_AVG = C;
			MAY_AVG.Name = "MAY_AVG";

			var MAY_NUMUP = C;
			MAY_NUMUP.Name = "MAY_NUMUP";

			var MAY_NUMDN = C;
			MAY_NUMDN.Name = "MAY_NUMDN";



			var JUN_AVG = C;
			JUN_AVG.Name = "JUN_AVG";

			var JUN_NUMUP = C;
			JUN_NUMUP.Name = "JUN_NUMUP";

			var JUN_NUMDN = C;
			JUN_NUMDN.Name = "JUN_NUMDN";



			var JUL_AVG = C;
			JUL_AVG.Name = "JUL_AVG";


			var JUL_NUMUP = C;
			JUL_NUMUP.Name = "JUL_NUMUP";

			var JUL_NUMDN = C;
			JUL_NUMDN.Name = "JUL_NUMDN";



			var AUG_AVG = C;
			AUG_AVG.Name = "AUG_AVG";


			var AUG_NUMUP = C;
			AUG_NUMUP.Name = "AUG_NUMUP";

			var AUG_NUMDN = C;
			AUG_NUMDN.Name = "AUG_NUMDN";



			var SEP_AVG = C;
			SEP_AVG.Name = "SEP_AVG";


			var SEP_NUMUP = C;
			SEP_NUMUP.Name = "SEP_NUMUP";

			var SEP_NUMDN = C;
			SEP_NUMDN.Name = "SEP_NUMDN";



			var OCT_AVG = C;
			OCT_AVG.Name = "OCT_AVG";


			var OCT_NUMUP = C;
			OCT_NUMUP.Name = "OCT_NUMUP";

			var OCT_NUMDN = C;
			OCT_NUMDN.Name = "OCT_NUMDN";



			var NOV_AVG = C;
			NOV_AVG.Name = "NOV_AVG";

			var NOV_NUMUP = C;
			NOV_NUMUP.Name = "NOV_NUMUP";

			var NOV_NUMDN = C;
			NOV_NUMDN.Name = "NOV_NUMDN";



			var DEC_AVG = C;
			DEC_AVG.Name = "DEC_AVG";

			var DEC_NUMUP = C;
			DEC_NUMUP.Name = "DEC_NUMUP";

			var DEC_NUMDN = C;
			DEC_NUMDN.Name = "DEC_NUMDN";



			// After C and N, the arguments follow calendar order with AVG, NUMUP and NUMDN for
			// each month, which is the same order as the outputs array below.
			FormulaData CM=CYCLICMONTHALL(C,N,JAN_AVG,JAN_NUMUP,JAN_NUMDN,FEB_AVG,FEB_NUMUP,FEB_NUMDN,MAR_AVG,MAR_NUMUP,MAR_NUMDN,APR_AVG,APR_NUMUP,APR_NUMDN,MAY_AVG,MAY_NUMUP,MAY_NUMDN,JUN_AVG,JUN_NUMUP,JUN_NUMDN,JUL_AVG,JUL_NUMUP,JUL_NUMDN,AUG_AVG,AUG_NUMUP,AUG_NUMDN,SEP_AVG,SEP_NUMUP,SEP_NUMDN,OCT_AVG,OCT_NUMUP,OCT_NUMDN,NOV_AVG,NOV_NUMUP,NOV_NUMDN,DEC_AVG,DEC_NUMUP,DEC_NUMDN);
			CM.Name="CM";


			// Return the output 
			FormulaData[] outputs = {JAN_AVG,JAN_NUMUP,JAN_NUMDN, FEB_AVG,FEB_NUMUP,FEB_NUMDN, MAR_AVG,MAR_NUMUP,MAR_NUMDN, APR_AVG,APR_NUMUP,APR_NUMDN, MAY_AVG,MAY_NUMUP,MAY_NUMDN, JUN_AVG,JUN_NUMUP,JUN_NUMDN, JUL_AVG,JUL_NUMUP,JUL_NUMDN, AUG_AVG,AUG_NUMUP,AUG_NUMDN, SEP_AVG,SEP_NUMUP,SEP_NUMDN, OCT_AVG,OCT_NUMUP,OCT_NUMDN, NOV_AVG,NOV_NUMUP,NOV_NUMDN, DEC_AVG,DEC_NUMUP,DEC_NUMDN};
			// The package holds the 36 monthly series, three per month; CM itself is not among
			// them.
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "";}
		}
	}

	[UserCategory("Seasonality")]
	[Timeframes(Expression = ">=D")]
	public class AnnualTrendNow: FormulaBase
	{

		/// <summary>
		/// No parameters are registered, so unlike AnnualTrendAllMonths, no N is passed to
		/// CYCLICDATAFROM.
		/// </summary>
		public AnnualTrendNow()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			TIMEFRAMES(">=D");

			// Seven groups follow, WEEK2 and then MONTH1 to MONTH6, each with AVG, NUMUP and NUMDN
			// series taken from C.
			var WEEK2_AVG = C;
			WEEK2_AVG.Name = "WEEK2_AVG";

			var WEEK2_NUMUP = C;
			WEEK2_NUMUP.Name = "WEEK2_NUMUP";

			var WEEK2_NUMDN = C;
			WEEK2_NUMDN.Name = "WEEK2_NUMDN";



			var MONTH1_AVG = C;
			MONTH1_AVG.Name = "MONTH1_AVG";

			var MONTH1_NUMUP = C;
			MONTH1_NUMUP.Name = "MONTH1_NUMUP";

			var MONTH1_NUMDN = C;
			MONTH1_NUMDN.Name = "MONTH1_NUMDN";



			var MONTH2_AVG = C;
			MONTH2_AVG.Name = "MONTH2_AVG";

			var MONTH2_NUMUP = C;
			MONTH2_NUMUP.Name = "MONTH2_NUMUP";

			var MONTH2_NUMDN = C;
			MONTH2_NUMDN.Name = "MONTH2_NUMDN";



			var MONTH3_AVG = C;
			MONTH3_AVG.Name = "MONTH3_AVG";

			var MONTH3_NUMUP = C;
			MONTH3_NUMUP.Name = "MONTH3_NUMUP";

			var MONTH3_NUMDN = C;
			MONTH3_NUMDN.Name = "MONTH3_NUMDN";



			var MONTH4_AVG = C;
			MONTH4_AVG.Name = "MONTH4_AVG";

			var MONTH4_NUMUP = C;
			MONTH4_NUMUP.Name = "MONTH4_NUMUP";

			var MONTH4_NUMDN = C;
			MONTH4_NUMDN.Name = "MONTH4_NUMDN";



			var MONTH5_AVG = C;
			MONTH5_AVG.Name = "MONTH5_AVG";

			var MONTH5_NUMUP = C;
			MONTH5_NUMUP.Name = "MONTH5_NUMUP";

			var MONTH5_NUMDN = C;
			MONTH5_NUMDN.Name = "MONTH5_NUMDN";



			var MONTH6_AVG = C;
			MONTH6_AVG.Name = "MONTH6_AVG";


			var MONTH6_NUMUP = C;
			MONTH6_NUMUP.Name = "MONTH6_NUMUP";

			var MONTH6_NUMDN = C;
			MONTH6_NUMDN.Name = "MONTH6_NUMDN";



			// CYCLICDATAFROM takes C and then the 21 group series, in the same WEEK2, MONTH1 to
			// MONTH6 order as the outputs.
			FormulaData CM=CYCLICDATAFROM(C,WEEK2_AVG,WEEK2_NUMUP,WEEK2_NUMDN,MONTH1_AVG,MONTH1_NUMUP,MONTH1_NUMDN,MONTH2_AVG,MONTH2_NUMUP,MONTH2_NUMDN,MONTH3_AVG,MONTH3_NUMUP,MONTH3_NUMDN,MONTH4_AVG,MONTH4_NUMUP,MONTH4_NUMDN,MONTH5_AVG,MONTH5_NUMUP,MONTH5_NUMDN,MONTH6_AVG,MONTH6_NUMUP,MONTH6_NUMDN);
			CM.Name="CM";


			// Return the output 
			FormulaData[] outputs = {WEEK2_AVG,WEEK2_NUMUP,WEEK2_NUMDN, MONTH1_AVG,MONTH1_NUMUP,MONTH1_NUMDN,  MONTH2_AVG,MONTH2_NUMUP,MONTH2_NUMDN, MONTH3_AVG,MONTH3_NUMUP,MONTH3_NUMDN, MONTH4_AVG,MONTH4_NUMUP,MONTH4_NUMDN, MONTH5_AVG,MONTH5_NUMUP,MONTH5_NUMDN, MONTH6_AVG,MONTH6_NUMUP,MONTH6_NUMDN};
			// Returns the 21 group series; CM is not included.
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "";}
		}
	}



	[UserCategory("Dana Whitlock")]
	public class JS_BS_BIGKUP: FormulaBase
	{
		/// <summary>
		/// No parameters are registered; the Kahuna arguments 20 and 2 are fixed inside the formula
		/// text in Run.
		/// </summary>
		public JS_BS_BIGKUP()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// FML evaluates this formula text. The four sibling classes differ only in the
			// bracketed selector: BigUp, BigDn, LittleUp or LittleDn.
			FormulaData event1=FML("Kahuna(20,2)[BigUp]");
			event1.Name="event";
			// This counts bars since the event series. The count is left unnamed, while the event
			// series is named "event".
			FormulaData  BARSEV1=BARSSINCE(event1);
			// Return the output
			FormulaData[] outputs = { event1,BARSEV1};
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "";}
		}
	}

	[UserCategory("Dana Whitlock")]
	public class JS_BS_BIGKDN: FormulaBase
	{
		public JS_BS_BIGKDN()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Identical to the BigUp class apart from the BigDn selector.
			FormulaData event1=FML("Kahuna(20,2)[BigDn]");
			event1.Name="event";
			FormulaData  BARSEV1=BARSSINCE(event1);
			// Return the output
			FormulaData[] outputs = { event1,BARSEV1};
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "";}
		}
	}

	[UserCategory("Dana Whitlock")]
	public class JS_BS_LITTLEKUP: FormulaBase
	{
		public JS_BS_LITTLEKUP()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Identical to the BigUp class apart from the LittleUp selector.
			FormulaData event1=FML("Kahuna(20,2)[LittleUp]");
			event1.Name="event";
			FormulaData  BARSEV1=BARSSINCE(event1);
			// Return the output
			FormulaData[] outputs = { event1,BARSEV1};
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "";}
		}
	}



	[UserCategory("Dana Whitlock")]
	public class JS_BS_LITTLEKDN: FormulaBase
	{
		public JS_BS_LITTLEKDN()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Identical to the BigUp class apart from the LittleDn selector.
			FormulaData event1=FML("Kahuna(20,2)[LittleDn]");
			event1.Name="event";
			FormulaData  BARSEV1=BARSSINCE(event1);
			// Return the output
			FormulaData[] outputs = { event1,BARSEV1};
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "";}
		}
	}



	/*Pullback in Uptrend Data Provider */
	[UserCategory("Dana Whitlock")]
	public class JS_PBVALS: FormulaBase
	{
		/// <summary>
		/// ZPCT is the ZIG threshold applied to close, with default 20 and bounds 1 to 10000.
		/// </summary>
		public double ZPCT;

		public JS_PBVALS()
		{
			AddParam("ZPCT", "20", "1", "10000", "", FormulaParamType.INT);

		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// This is the zigzag of close; every later series is derived from ZZ, its one-bar and
			// two-bar lags, or close moving averages sampled at troughs.
			FormulaData ZZ = ZIG(C,ZPCT);
			ZZ.Name="ZZ";
			FormulaData ZZ1 = REF(ZZ,1);
			ZZ1.Name="ZZ1";
			FormulaData ZZ2 =  REF(ZZ,2); 
			ZZ2.Name="ZZ2";
			// This is true when the zigzag one bar ago is below both its neighbours, meaning that
			// bar was a local low. peak1BarAgo is the mirror test.
			FormulaData trough1BarAgo=   ( (ZZ2 > ZZ1) & (ZZ1 < ZZ));
			trough1BarAgo.Name="trough1BarAgo";
			FormulaData peak1BarAgo= (ZZ2 <ZZ1) & (ZZ1 > ZZ );
			peak1BarAgo.Name="peak1BarAgo";
			// The shift of -1 runs opposite to the lags above, placing the flag on the bar where
			// the turn occurred rather than on the bar after it.
			FormulaData trough=REF(trough1BarAgo,-1);
			trough.Name="trough";
			FormulaData peak = REF(peak1BarAgo,-1);
			peak.Name="peak";
			// Leg direction comes from the zigzag's own one-bar change. On a bar where ZZ equals
			// ZZ1, both ISUPLEG and ISDNLEG are false.
			FormulaData     ISUPLEG     = ZZ>ZZ1;
			ISUPLEG.Name="ISUPLEG";

			FormulaData     ISDNLEG     = ZZ<ZZ1;
			ISDNLEG.Name="ISDNLEG";


			// This counts bars since the most recent turn of either kind.
			FormulaData CURLEN=BARSSINCE(trough|peak);
			CURLEN.Name="CURLEN";
			FormulaData     trendcount  = BARSSINCE(trough);
			trendcount.Name="trendcount";
			// On a down leg the latest trough is used; on an up leg the second most recent one is
			// used. In both cases the low is the trough that preceded TRENDHIGH's peak.
			FormulaData TRENDLOW = IF(ISDNLEG,VALUEWHEN(ZZ,trough),VALUEWHEN(ZZ,trough,2));
			TRENDLOW.Name="TRENDLOW";
			FormulaData     TRENDHIGH   = VALUEWHEN(ZZ,peak);
			TRENDHIGH.Name="TRENDHIGH";
			FormulaData     TRENDPOINTS = TRENDHIGH-TRENDLOW;
			TRENDPOINTS.Name="TRENDPOINTS";
			// For example, TRENDLOW 80 and TRENDHIGH 100 give TRENDPOINTS 20 and a ratio of 0.25.
			// CONVERTNAN on the next line replaces NaN ratios with 0.
			FormulaData     TRENDPCTRAW = TRENDPOINTS/TRENDLOW;
			TRENDPCTRAW.Name="TRENDPCTRAW";
			FormulaData     TRENDPCT    = CONVERTNAN(TRENDPCTRAW,0);
			TRENDPCT.Name="TRENDPCT";
			// This takes trendcount's value on the latest peak bar, which is the bar distance from
			// the preceding trough to that peak.
			FormulaData     TRENDLENRAW = VALUEWHEN(trendcount,peak);
			TRENDLENRAW.Name="TRENDLENRAW";
			FormulaData     TRENDLEN    = CONVERTNAN(TRENDLENRAW,0);
			TRENDLEN.Name="TRENDLEN";

			// During a down leg the pullback low is the current close; on an up leg it is the
			// latest trough's zigzag value.
			FormulaData     PBLOW       = IF(ISDNLEG,CLOSE,VALUEWHEN(ZZ,trough));
			PBLOW.Name="PBLOW";

			// This is negative in a pullback: PBLOW 90 against TRENDHIGH 100 gives -10 points and
			// a PBPCT of -0.1.
			FormulaData     PBPOINTS    = PBLOW-TRENDHIGH;
			PBPOINTS.Name="PBPOINTS";
			FormulaData     PBPCTRAW    = PBPOINTS/TRENDHIGH;
			PBPCTRAW.Name="PBPCTRAW";
			FormulaData     PBPCT       = CONVERTNAN(PBPCTRAW,0);
			PBPCT.Name="PBPCT";
			// On a down leg this is bars since the peak. On an up leg it is the peak-to-trough
			// distance; for example, a peak 12 bars back and a trough 4 bars back give 8.
			FormulaData     PBLENRAW    = IF(ISDNLEG,BARSSINCE(peak),BARSSINCE(peak)-BARSSINCE(trough));
			PBLENRAW.Name="PBLENRAW";
			FormulaData     PBLEN       = CONVERTNAN(PBLENRAW,0);
			PBLEN.Name="PBLEN";
			// These moving averages of close are captured on the latest trough bar and held until
			// the next trough.
			FormulaData     PBMA10      = VALUEWHEN(MA(C,10),trough);
			PBMA10.Name="PBMA10";
			FormulaData     PBMA22      = VALUEWHEN(MA(C,22),trough);
			PBMA22.Name="PBMA22";
			FormulaData     PBMA50      = VALUEWHEN(MA(C,50),trough);
			PBMA50.Name="PBMA50";
			FormulaData     PBMA200     = VALUEWHEN(MA(C,200),trough);
			PBMA200.Name="PBMA200";
			// Return the output
			FormulaData[] outputs = { ISUPLEG, ISDNLEG, CURLEN,   TRENDLOW, TRENDHIGH, TRENDPOINTS,
				TRENDPCT, TRENDLEN, PBLOW, PBPOINTS, PBPCTRAW, PBPCT, PBLENRAW, PBLEN, PBMA10, PBMA22,PBMA50,PBMA200};
			// PBPCT and PBLEN are returned in both raw and NaN-converted forms, while TRENDPCT and
			// TRENDLEN appear only converted. ZZ and the peak and trough flags are not returned.
			return new FormulaPackage(outputs);
		}

		public override string LongName
		{
			get { return "";}
		}
		public override string Description
		{
			get { return "Dana Whitlock's Pullback in Uptrend values for templates";}
		}
	}



}
