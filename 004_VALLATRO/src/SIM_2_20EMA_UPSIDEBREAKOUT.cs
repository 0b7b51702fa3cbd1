/*
 * Simulates a long breakout after bars lift clear above a 20-period EMA of the close. Run counts
 * bars since the low first rose above the EMA and arms a buy alert at a count of 2. It buys when
 * the high reaches a stop just over the two-bar high fixed at that count, and exits once the low
 * falls to the one-bar-shifted EMA. Fill prices, dates, stops and counts are held between events
 * with VALUEWHEN. The events, prices and rank are then tagged for the performance editor.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	/// <summary>
	/// Edge specific attributes.
	/// </summary>
	[UserCategory("Trade Simulations")]
	[ScriptEvents(HasEntryEvents = true, HasExitEvents = true)]
	public class SIM_2_20EMA_UPSIDEBREAKOUT : FormulaBase
	{
		
		//return the formula package
		public override FormulaPackage Run(IDataProvider DP)
		{
			//set the DataProvider
			DataProvider = DP;
			
			//define local vars
			FormulaData EMAVAL,EMAVAL1,RESET,BUYALERT,LONGENTRYSTOP,LONGENTRYEVENT,LONGEXITEVENT,ENVELOPE,HOLDLONG,LONGEXITPRICE,LONGEXITPRICE2,ENTRYBAROPENPRICE,ENTRYBARSTOPPRICE,LONGENTRYPRICE,LONGENTRYPRICE2,INTRADAYLONGEXITSTOP,NEXTDAYLONGEXITSTOP,LONGENTRYDATE,LONGEXITDATE,LONGENTRYDATE2,LONGEXITDATE2,PREVENTRYDATE,PREVENTRYPRICE,PREVEXITDATE,PREVEXITPRICE,BSBUY,BSBUY2,BSBUYALERT,EMACLEARUP,EMACLEARCROSS,BSEMACLEARUP,RANKVALUE;
			
			//-----Indicator Formulas----------
			EMAVAL = EMA(C,20);
			EMAVAL.Name = "EMAVAL";
			EMAVAL.SetAttrs("norender");
			
			// Shifted one bar, so the exit and intraday stop use the EMA from before this bar's
			// close.
			EMAVAL1 = REF(EMAVAL,1);
			EMAVAL1.Name = "EMAVAL1";
			EMAVAL1.SetAttrs("norender");
			
			// 1 only when the low is above the EMA, so the whole bar clears it; RESET below is its
			// exact complement.
			EMACLEARUP = LOW>EMAVAL;
			EMACLEARUP.Name = "EMACLEARUP";
			
			// This pulses on the rising edge of EMACLEARUP: a run of 0,1,1 pulses only on the
			// second bar.
			EMACLEARCROSS = CROSS(EMACLEARUP,0.5);
			EMACLEARCROSS.Name = "EMACLEARCROSS";
			
			RESET = L<=EMAVAL;
			RESET.Name = "RESET";
			RESET.SetAttrs("norender");
			
			// The count runs from the latest clear-above pulse and restarts whenever the low
			// touches the EMA. BUYALERT arms at 2, and the stop is set where the count equals
			// exactly 2.
			BSEMACLEARUP = BARSSINCEWITHRESET(EMACLEARCROSS,RESET);
			BSEMACLEARUP.Name = "BSEMACLEARUP";
			
			BUYALERT = BSEMACLEARUP>=2;
			BUYALERT.Name = "BUYALERT";
			BUYALERT.SetAttrs("norender");
			
			// The stop is the highest high of the two bars ending where the count equals 2, plus
			// 0.1. Highs of 30.40 and 30.55 give 30.65, held until the count next equals 2.
			LONGENTRYSTOP = VALUEWHEN(HHV(H,2),BSEMACLEARUP==2)+0.1;
			LONGENTRYSTOP.Name = "LONGENTRYSTOP";
			LONGENTRYSTOP.SetAttrs("norender");
			
			// The buy stop is hit when the high reaches it while the alert is armed.
			LONGENTRYEVENT = BUYALERT&H>=LONGENTRYSTOP;
			LONGENTRYEVENT.Name = "LONGENTRYEVENT";
			LONGENTRYEVENT.SetAttrs("norender");
			
			// This is tested on every bar: with the shifted EMA at 29.80, any low at or under
			// 29.80 fires it, whether or not a long is held.
			LONGEXITEVENT = L<=EMAVAL1;
			LONGEXITEVENT.Name = "LONGEXITEVENT";
			LONGEXITEVENT.SetAttrs("norender");
			
			ENVELOPE = SEQUENCE(LONGENTRYEVENT,LONGEXITEVENT);
			ENVELOPE.Name = "ENVELOPE";
			
			// Without the exit bar, HOLDLONG marks bars strictly inside a trade, so the stops
			// below read 0 on the exit bar.
			HOLDLONG = ENVELOPE&NOT(LONGEXITEVENT);
			HOLDLONG.Name = "HOLDLONG";
			HOLDLONG.SetAttrs("norender");
			
			// A bar opening below the shifted EMA is taken to fill at the open, so 29.50 under
			// 29.80 gives 29.50; otherwise the fill is 29.80.
			LONGEXITPRICE = IF(O<EMAVAL1,O,EMAVAL1);
			LONGEXITPRICE.Name = "LONGEXITPRICE";
			LONGEXITPRICE.SetAttrs("norender");
			
			// This is held from exit bars, and LONGEXITPRICE2 is read from this held series as the
			// second most recent exit fill.
			LONGEXITPRICE = VALUEWHEN(LONGEXITPRICE,LONGEXITEVENT);
			LONGEXITPRICE.Name = "LONGEXITPRICE";
			LONGEXITPRICE.SetAttrs("norender");
			
			LONGEXITPRICE2 =	VALUEWHEN(LONGEXITPRICE,LONGEXITEVENT,2);
			LONGEXITPRICE2.Name = "LONGEXITPRICE2";
			LONGEXITPRICE2.SetAttrs("norender");
			
			ENTRYBAROPENPRICE = VALUEWHEN(O,LONGENTRYEVENT);
			ENTRYBAROPENPRICE.Name = "ENTRYBAROPENPRICE";
			ENTRYBAROPENPRICE.SetAttrs("norender");
			
			ENTRYBARSTOPPRICE = VALUEWHEN(LONGENTRYSTOP,LONGENTRYEVENT);
			ENTRYBARSTOPPRICE.Name = "ENTRYBARSTOPPRICE";
			ENTRYBARSTOPPRICE.SetAttrs("norender");
			
			// The fill is the higher of open and stop: an open of 31.00 above a 30.65 stop fills
			// at 31.00.
			LONGENTRYPRICE = IF(ENTRYBAROPENPRICE>ENTRYBARSTOPPRICE,ENTRYBAROPENPRICE,ENTRYBARSTOPPRICE);
			LONGENTRYPRICE.Name = "LONGENTRYPRICE";
			LONGENTRYPRICE.SetAttrs("norender");
			
			LONGENTRYPRICE2 = VALUEWHEN(LONGENTRYPRICE,LONGENTRYEVENT,2);
			LONGENTRYPRICE2.Name = "LONGENTRYPRICE2";
			LONGENTRYPRICE2.SetAttrs("norender");
			
			// This is the shifted EMA while long and 0 otherwise. The next-day stop uses the
			// current EMA, which becomes the next bar's shifted value.
			INTRADAYLONGEXITSTOP = IF(HOLDLONG,EMAVAL1,0);
			INTRADAYLONGEXITSTOP.Name = "INTRADAYLONGEXITSTOP";
			INTRADAYLONGEXITSTOP.SetAttrs("norender");

			NEXTDAYLONGEXITSTOP = IF(HOLDLONG,EMAVAL,0);
			NEXTDAYLONGEXITSTOP.Name = "NEXTDAYLONGEXITSTOP";
			NEXTDAYLONGEXITSTOP.SetAttrs("norender");
			
			// LONGENTRYEVENT already used the unmasked alert, so clearing it while long affects
			// only BSBUYALERT and the returned BUYALERT.
			BUYALERT = IF(HOLDLONG,0,BUYALERT);
			BUYALERT.Name = "BUYALERT";
			BUYALERT.SetAttrs("norender");
			
			LONGENTRYDATE = VALUEWHEN(DATE,LONGENTRYEVENT);
			LONGENTRYDATE.Name = "LONGENTRYDATE";
			LONGENTRYDATE.SetAttrs("norender");
			
			LONGEXITDATE = VALUEWHEN(DATE,LONGEXITEVENT);
			LONGEXITDATE.Name = "LONGEXITDATE";
			LONGEXITDATE.SetAttrs("norender");
			
			LONGENTRYDATE2 = VALUEWHEN(DATE,LONGENTRYEVENT,2);
			LONGENTRYDATE2.Name = "LONGENTRYDATE2";
			LONGENTRYDATE2.SetAttrs("norender");
			
			LONGEXITDATE2 = VALUEWHEN(DATE,LONGEXITEVENT,2);
			LONGEXITDATE2.Name = "LONGEXITDATE2";
			LONGEXITDATE2.SetAttrs("norender");
			
			PREVENTRYDATE = IF(HOLDLONG,LONGENTRYDATE2,LONGENTRYDATE2);
			PREVENTRYDATE.Name = "PREVENTRYDATE";
			PREVENTRYDATE.SetAttrs("norender");
			
			PREVENTRYPRICE = IF(HOLDLONG,LONGENTRYPRICE2,LONGENTRYPRICE2);
			PREVENTRYPRICE.Name = "PREVENTRYPRICE";
			PREVENTRYPRICE.SetAttrs("norender");
			
			// While long, the latest exit belongs to the previous trade; once flat, the latest
			// exit closed this trade, so the second-latest is taken.
			PREVEXITDATE = IF(HOLDLONG,LONGEXITDATE,LONGEXITDATE2);
			PREVEXITDATE.Name = "PREVEXITDATE";
			PREVEXITDATE.SetAttrs("norender");

			PREVEXITPRICE = IF(HOLDLONG,LONGEXITPRICE,LONGEXITPRICE2);
			PREVEXITPRICE.Name = "PREVEXITPRICE";
			PREVEXITPRICE.SetAttrs("norender");

			// Counts bars since the latest entry, restarted by each exit bar.
			BSBUY = BARSSINCEWITHRESET(LONGENTRYEVENT,LONGEXITEVENT);
			BSBUY.Name = "BSBUY";
			BSBUY.SetAttrs("norender");
			
			BSBUY2 = VALUEWHEN(BSBUY,REF(LONGEXITEVENT,-1));
			BSBUY2.Name = "BSBUY2";
			BSBUY2.SetAttrs("norender");
			
			// While long, this is the clear-above count at entry plus the bars held. When flat, it
			// counts bars since the masked alert, restarted by RESET.
			BSBUYALERT = IF(HOLDLONG,VALUEWHEN(BSEMACLEARUP,LONGENTRYEVENT)+BSBUY,BARSSINCEWITHRESET(BUYALERT,RESET));
			BSBUYALERT.Name = "BSBUYALERT";
			BSBUYALERT.SetAttrs("norender");
			
			// Open against the close three bars earlier, in percent: 105 over 100 gives 5, so
			// stronger gaps up rank higher.
			RANKVALUE = 100*(O/REF(C,3)-1);
			RANKVALUE.Name = "RANKVALUE";
			RANKVALUE.SetAttrs("norender");
			
			
			//-----Performance Editor Indicators----------
			SETATTR(LONGENTRYEVENT,"LongEntryEvent");
			SETATTR(LONGENTRYPRICE,"LongEntryPrice");		
			SETATTR(LONGEXITEVENT,"LongExitEvent");					
			SETATTR(LONGEXITPRICE,"LongExitPrice");					
			SETATTR(RANKVALUE,"RankValue");					
		
			// BUYALERT and LONGEXITPRICE in this array are the reassigned series.
			return new FormulaPackage(new FormulaData[]{EMAVAL,EMAVAL1,RESET,BUYALERT,LONGENTRYSTOP,LONGENTRYEVENT,LONGEXITEVENT,ENVELOPE,HOLDLONG,LONGEXITPRICE,LONGEXITPRICE,LONGEXITPRICE2,ENTRYBAROPENPRICE,ENTRYBARSTOPPRICE,LONGENTRYPRICE,LONGENTRYPRICE2,INTRADAYLONGEXITSTOP,NEXTDAYLONGEXITSTOP,BUYALERT,LONGENTRYDATE,LONGEXITDATE,LONGENTRYDATE2,LONGEXITDATE2,PREVENTRYDATE,PREVENTRYPRICE,PREVEXITDATE,PREVEXITPRICE,BSBUY,BSBUY2,BSBUYALERT,RANKVALUE},"");
		}
		
		
		/// <summary>
		/// The long name of the EdgeScript.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "";
				
			}
			
		}
		
		/// <summary>
		/// The description of the EdgeScript.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
				
			}
			
		}

		public SIM_2_20EMA_UPSIDEBREAKOUT() 
		{
		}
		
	}

}
