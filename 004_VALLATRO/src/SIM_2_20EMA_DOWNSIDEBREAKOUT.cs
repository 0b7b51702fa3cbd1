/*
 * Simulates a short trade that follows bars pulling away below a 20-period EMA of the close. Run
 * counts bars since the high first dropped below that EMA and arms an alert once the count reaches
 * 2. It enters when the low breaks a stop set just under the two-bar low fixed at that count, and
 * the trade ends when the high reaches the one-bar-shifted EMA. Prices, dates, stops and bar
 * counts are held between events with VALUEWHEN. The events, prices and a rank value are tagged
 * for the performance editor, and every series is returned in one package.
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
	public class SIM_2_20EMA_DOWNSIDEBREAKOUT : FormulaBase
	{
		
		//return the formula package
		public override FormulaPackage Run(IDataProvider DP)
		{
			//set the DataProvider
			DataProvider = DP;
			
			//define local vars
			FormulaData EMAVAL,EMAVAL1,RESET,SHORTALERT,SHORTENTRYSTOP,SHORTENTRYEVENT,SHORTEXITEVENT,ENVELOPE,HOLDSHORT,SHORTEXITPRICE,SHORTEXITPRICE2,ENTRYBAROPENPRICE,ENTRYBARSTOPPRICE,SHORTENTRYPRICE,SHORTENTRYPRICE2,INTRADAYSHORTEXITSTOP,NEXTDAYSHORTEXITSTOP,SHORTENTRYDATE,SHORTEXITDATE,SHORTENTRYDATE2,SHORTEXITDATE2,PREVENTRYDATE,PREVENTRYPRICE,PREVEXITDATE,PREVEXITPRICE,BSSHORT,BSSHORT2,BSSHORTALERT,EMACLEARDN,EMACLEARCROSS,BSEMACLEARDN,RANKVALUE;
			
			//-----Indicator Formulas----------
			EMAVAL = EMA(C,20);
			EMAVAL.Name = "EMAVAL";
			EMAVAL.SetAttrs("norender");
			
			// Shifted by one bar, so the exit test and the intraday stop compare against the EMA
			// as it stood before the current bar's close.
			EMAVAL1 = REF(EMAVAL,1);
			EMAVAL1.Name = "EMAVAL1";
			EMAVAL1.SetAttrs("norender");
			
			// 1 only when the high is under the EMA; since the high is the bar's top, the whole
			// bar clears the average.
			EMACLEARDN = HIGH<EMAVAL;
			EMACLEARDN.Name = "EMACLEARDN";
			
			// Crossing 0.5 turns the 0/1 series into a pulse on the first bar of each clear run.
			// For example, 0,0,1,1 pulses only on the third bar.
			EMACLEARCROSS = CROSS(EMACLEARDN,0.5);
			EMACLEARCROSS.Name = "EMACLEARCROSS";
			
			// This is the exact complement of EMACLEARDN: any bar whose high touches the EMA
			// restarts the count below and disarms a pending alert.
			RESET = H>=EMAVAL;
			RESET.Name = "RESET";
			RESET.SetAttrs("norender");
			
			// The count starts at the latest clear-below pulse and is restarted by RESET.
			// SHORTALERT arms once it reaches 2, and the entry stop is fixed on the bar where it
			// equals exactly 2.
			BSEMACLEARDN = BARSSINCEWITHRESET(EMACLEARCROSS,RESET);
			BSEMACLEARDN.Name = "BSEMACLEARDN";
			
			SHORTALERT = BSEMACLEARDN>=2;
			SHORTALERT.Name = "SHORTALERT";
			SHORTALERT.SetAttrs("norender");
			
			// The stop is the lowest low of the two bars ending where the count equals 2, less a
			// fixed 0.1. Lows of 50.20 and 49.90 give 49.80, which VALUEWHEN holds until the count
			// next equals 2.
			SHORTENTRYSTOP = VALUEWHEN(LLV(L,2),BSEMACLEARDN==2)-0.1;
			SHORTENTRYSTOP.Name = "SHORTENTRYSTOP";
			SHORTENTRYSTOP.SetAttrs("norender");
			
			// Entry needs the alert armed and the low trading down to the stop; a bar that only
			// nears the stop does not fire.
			SHORTENTRYEVENT = SHORTALERT&L<=SHORTENTRYSTOP;
			SHORTENTRYEVENT.Name = "SHORTENTRYEVENT";
			SHORTENTRYEVENT.SetAttrs("norender");
			
			// This fires on any bar whose high reaches the shifted EMA, whether or not a short is
			// open. ENVELOPE and HOLDSHORT supply the open-trade context.
			SHORTEXITEVENT = H>=EMAVAL1;
			SHORTEXITEVENT.Name = "SHORTEXITEVENT";
			SHORTEXITEVENT.SetAttrs("norender");
			
			ENVELOPE = SEQUENCE(SHORTENTRYEVENT,SHORTEXITEVENT);
			ENVELOPE.Name = "ENVELOPE";
			
			// Dropping the exit bar means HOLDSHORT marks only bars strictly inside a trade, so
			// both stops below read 0 on the exit bar.
			HOLDSHORT = ENVELOPE&NOT(SHORTEXITEVENT);
			HOLDSHORT.Name = "HOLDSHORT";
			HOLDSHORT.SetAttrs("norender");
			
			// This is the cover price for each bar. A bar that opens above the shifted EMA fills
			// at its open, so open 51.00 against an EMA of 50.60 gives 51.00; otherwise the fill
			// is the EMA level.
			SHORTEXITPRICE = IF(O>EMAVAL1,O,EMAVAL1);
			SHORTEXITPRICE.Name = "SHORTEXITPRICE";
			SHORTEXITPRICE.SetAttrs("norender");
			
			// This reassignment holds the cover price from exit bars only. SHORTEXITPRICE2 below
			// is read from this held series, not from the per-bar price above.
			SHORTEXITPRICE = VALUEWHEN(SHORTEXITPRICE,SHORTEXITEVENT);
			SHORTEXITPRICE.Name = "SHORTEXITPRICE";
			SHORTEXITPRICE.SetAttrs("norender");
			
			SHORTEXITPRICE2 =	VALUEWHEN(SHORTEXITPRICE,SHORTEXITEVENT,2);
			SHORTEXITPRICE2.Name = "SHORTEXITPRICE2";
			SHORTEXITPRICE2.SetAttrs("norender");
			
			ENTRYBAROPENPRICE = VALUEWHEN(O,SHORTENTRYEVENT);
			ENTRYBAROPENPRICE.Name = "ENTRYBAROPENPRICE";
			ENTRYBAROPENPRICE.SetAttrs("norender");
			
			ENTRYBARSTOPPRICE = VALUEWHEN(SHORTENTRYSTOP,SHORTENTRYEVENT);
			ENTRYBARSTOPPRICE.Name = "ENTRYBARSTOPPRICE";
			ENTRYBARSTOPPRICE.SetAttrs("norender");
			
			// The fill is the lower of the entry bar's open and its stop. An open that gaps to
			// 49.50 under a 49.80 stop fills at 49.50; otherwise the fill is 49.80.
			SHORTENTRYPRICE = IF(ENTRYBAROPENPRICE<ENTRYBARSTOPPRICE,ENTRYBAROPENPRICE,ENTRYBARSTOPPRICE);
			SHORTENTRYPRICE.Name = "SHORTENTRYPRICE";
			SHORTENTRYPRICE.SetAttrs("norender");
			
			SHORTENTRYPRICE2 = VALUEWHEN(SHORTENTRYPRICE,SHORTENTRYEVENT,2);
			SHORTENTRYPRICE2.Name = "SHORTENTRYPRICE2";
			SHORTENTRYPRICE2.SetAttrs("norender");
			
			// This is 0 outside a held short and the shifted EMA, the level the exit tests, inside
			// one. The next-day stop below uses the unshifted EMA instead.
			INTRADAYSHORTEXITSTOP = IF(HOLDSHORT,EMAVAL1,0);
			INTRADAYSHORTEXITSTOP.Name = "INTRADAYSHORTEXITSTOP";
			INTRADAYSHORTEXITSTOP.SetAttrs("norender");

			NEXTDAYSHORTEXITSTOP = IF(HOLDSHORT,EMAVAL,0);
			NEXTDAYSHORTEXITSTOP.Name = "NEXTDAYSHORTEXITSTOP";
			NEXTDAYSHORTEXITSTOP.SetAttrs("norender");
			
			// SHORTENTRYEVENT was already built from the unmasked alert, so blanking the alert
			// during a held short changes only BSSHORTALERT and the returned SHORTALERT.
			SHORTALERT = IF(HOLDSHORT,0,SHORTALERT);
			SHORTALERT.Name = "SHORTALERT";
			SHORTALERT.SetAttrs("norender");
			
			SHORTENTRYDATE = VALUEWHEN(DATE,SHORTENTRYEVENT);
			SHORTENTRYDATE.Name = "SHORTENTRYDATE";
			SHORTENTRYDATE.SetAttrs("norender");
			
			SHORTEXITDATE = VALUEWHEN(DATE,SHORTEXITEVENT);
			SHORTEXITDATE.Name = "SHORTEXITDATE";
			SHORTEXITDATE.SetAttrs("norender");
			
			SHORTENTRYDATE2 = VALUEWHEN(DATE,SHORTENTRYEVENT,2);
			SHORTENTRYDATE2.Name = "SHORTENTRYDATE2";
			SHORTENTRYDATE2.SetAttrs("norender");
			
			SHORTEXITDATE2 = VALUEWHEN(DATE,SHORTEXITEVENT,2);
			SHORTEXITDATE2.Name = "SHORTEXITDATE2";
			SHORTEXITDATE2.SetAttrs("norender");
			
			PREVENTRYDATE = IF(HOLDSHORT,SHORTENTRYDATE2,SHORTENTRYDATE2);
			PREVENTRYDATE.Name = "PREVENTRYDATE";
			PREVENTRYDATE.SetAttrs("norender");
			
			PREVENTRYPRICE = IF(HOLDSHORT,SHORTENTRYPRICE2,SHORTENTRYPRICE2);
			PREVENTRYPRICE.Name = "PREVENTRYPRICE";
			PREVENTRYPRICE.SetAttrs("norender");
			
			// While a short is held, the latest exit still belongs to the prior trade, so that
			// exit is used. Otherwise the latest exit closed this trade, and the one before it is
			// taken.
			PREVEXITDATE = IF(HOLDSHORT,SHORTEXITDATE,SHORTEXITDATE2);
			PREVEXITDATE.Name = "PREVEXITDATE";
			PREVEXITDATE.SetAttrs("norender");

			PREVEXITPRICE = IF(HOLDSHORT,SHORTEXITPRICE,SHORTEXITPRICE2);
			PREVEXITPRICE.Name = "PREVEXITPRICE";
			PREVEXITPRICE.SetAttrs("norender");

			// Counts bars since the latest entry event, restarted by each exit bar.
			BSSHORT = BARSSINCEWITHRESET(SHORTENTRYEVENT,SHORTEXITEVENT);
			BSSHORT.Name = "BSSHORT";
			BSSHORT.SetAttrs("norender");
			
			BSSHORT2 = VALUEWHEN(BSSHORT,REF(SHORTEXITEVENT,-1));
			BSSHORT2.Name = "BSSHORT2";
			BSSHORT2.SetAttrs("norender");
			
			// Inside a trade, this is the clear-below count held at entry plus the bars since
			// entry. Outside one, it counts bars since the masked alert, restarted by RESET.
			BSSHORTALERT = IF(HOLDSHORT,VALUEWHEN(BSEMACLEARDN,SHORTENTRYEVENT)+BSSHORT,BARSSINCEWITHRESET(SHORTALERT,RESET));
			BSSHORTALERT.Name = "BSSHORTALERT";
			BSSHORTALERT.SetAttrs("norender");
			
			// This is positive when the open sits below the close three bars back. An open of 95
			// against 100 gives -100*(0.95-1)=5, so deeper gaps down rank higher.
			RANKVALUE = -100*(O/REF(C,3)-1);
			RANKVALUE.Name = "RANKVALUE";
			RANKVALUE.SetAttrs("norender");
			
			
			//-----Performance Editor Indicators----------
			SETATTR(SHORTENTRYEVENT,"ShortEntryEvent");
			// The price series tagged here are the held ones, so every bar carries the fill of the
			// latest entry or exit event.
			SETATTR(SHORTENTRYPRICE,"ShortEntryPrice");		
			SETATTR(SHORTEXITEVENT,"ShortExitEvent");					
			SETATTR(SHORTEXITPRICE,"ShortExitPrice");					
			SETATTR(RANKVALUE,"RankValue");					
		
			// SHORTALERT and SHORTEXITPRICE in this array are the reassigned series, not their
			// first versions.
			return new FormulaPackage(new FormulaData[]{EMAVAL,EMAVAL1,RESET,SHORTALERT,SHORTENTRYSTOP,SHORTENTRYEVENT,SHORTEXITEVENT,ENVELOPE,HOLDSHORT,SHORTEXITPRICE,SHORTEXITPRICE,SHORTEXITPRICE2,ENTRYBAROPENPRICE,ENTRYBARSTOPPRICE,SHORTENTRYPRICE,SHORTENTRYPRICE2,INTRADAYSHORTEXITSTOP,NEXTDAYSHORTEXITSTOP,SHORTALERT,SHORTENTRYDATE,SHORTEXITDATE,SHORTENTRYDATE2,SHORTEXITDATE2,PREVENTRYDATE,PREVENTRYPRICE,PREVEXITDATE,PREVEXITPRICE,BSSHORT,BSSHORT2,BSSHORTALERT,RANKVALUE},"");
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

		public SIM_2_20EMA_DOWNSIDEBREAKOUT() 
		{
		}
		
	}

}
