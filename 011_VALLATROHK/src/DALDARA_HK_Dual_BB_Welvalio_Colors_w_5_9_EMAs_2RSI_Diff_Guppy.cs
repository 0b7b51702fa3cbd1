/*
 * Draws two sets of Bollinger-style bands on a price chart, one over N1 bars and one over N2 bars,
 * shades three zones inside each set, overlays a 5-bar and a 9-bar EMA, and recolours candles by a
 * rule chosen with DALDARA. Run builds everything as FormulaData series from the data provider it
 * is given: the bands and their 30, 50 and 70 percent levels, the EMA pair, three position
 * ratings, and fourteen ratios of a shorter RSI to a longer one. Each AA series repeats the candle
 * only on bars that fit its rule and is NaN elsewhere, so the chosen mode decides which coloured
 * series draw. All plotted series go back to the chart in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

//Bollingers_HK

namespace VALLATRO.HK

//the indicator v2.5 that has 2 rsi differential average and open / close line to determine the color.
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_2RSI_Diff_Guppy:FormulaBase
	{
		/// <summary>
		/// Bar count for the wider band set built from Mid; Run reads it together with PZ and PZ2.
		/// </summary>
		public double N1;
		/// <summary>
		/// Bar count for the second band set built from MidA, which uses only the PZ2 multiplier.
		/// </summary>
		public double N2;
		public double PZ;
    	public double PZ2;
		public double DALDARA;

		

		/// <summary>
		/// Each AddParam gives a name, a default, then a lower and an upper limit, all as strings.
		/// </summary>
		public DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_2RSI_Diff_Guppy() : base()
		{
      AddParam("N1", "60", "0", "100","", FormulaParamType.Discrete);
      AddParam("N2", "20", "0", "100","", FormulaParamType.Discrete);
			AddParam("Pz", "1", ".8", "3","", FormulaParamType.Discrete);
      AddParam("Pz2", "2", "1.8", "4","", FormulaParamType.Discrete);
      // DALDARA picks the candle colouring mode. 1 uses the trend of TotalDiff, 2 to 15 use one ratio
      // each (Diff1 to Diff14), 16 uses Sys2, 17 uses Sys3 and 18 uses Sys1. 0 matches no AA series, so no
      // candles are coloured.
      AddParam("DALDARA", "1", "0", "18","", FormulaParamType.Discrete);	
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
      // The provider is stored before any series is built, because every later line reads price
      // data such as CLOSE.
      this.DataProvider = DP;
     
			// Both bands are Mid plus or minus a multiplier times STDP of CLOSE over the same N1
			// bars. With Mid 100, STDP 5, PZ 1 and PZ2 2, HH is 105, LL is 95, HH2 is 110 and LL2
			// is 90. HH and LL are only plotted; the levels and fills below use the PZ2 bands.
			FormulaData Mid = MA(CLOSE, N1); Mid.Name = "MID";
			FormulaData HH = Mid + PZ*STDP(CLOSE, N1); HH.Name = "HH"; HH.SetAttrs("width3,colorBlack");
			FormulaData LL = Mid - PZ*STDP(CLOSE, N1); LL.Name = "LL"; LL.SetAttrs("width3,colorBlack");
			FormulaData HH2 = Mid + PZ2*STDP(CLOSE, N1); HH2.Name = "HH2"; HH2.SetAttrs("width3,colorBlack");
			FormulaData LL2 = Mid - PZ2*STDP(CLOSE, N1); LL2.Name = "LL2"; LL2.SetAttrs("width3,colorBlack");

			// The N2 set has only the PZ2 bands, so its levels are built from HH2A and LL2A.
			FormulaData MidA = MA(CLOSE, N2); MidA.Name="MIDb";
			FormulaData HH2A = MidA + PZ2*STDP(CLOSE, N2); HH2A.Name="HH2b"; HH2A.SetAttrs("width3,colorBlue");
			FormulaData LL2A = MidA - PZ2*STDP(CLOSE, N2); LL2A.Name="LL2b"; LL2A.SetAttrs("width3,colorBlue");

			// The levels split the PZ2 band height. With LL2 90 and HH2 110, Height is 20, A3 is
			// 96, A5 is 100 and A7 is 104. A5 always equals Mid, since half the height above LL2
			// lands on the centre.
			FormulaData Height = HH2 - LL2; Height.Name = "Height";
			FormulaData A3 = LL2 + Height * .3; A3.Name = "A3"; A3.SetAttrs("Width2,ColorRed");
			FormulaData A5 = LL2 + Height * .5; A5.Name = "A5"; A5.SetAttrs("Width3,ColorBlack");
			FormulaData A7 = LL2 + Height * .7; A7.Name = "A7"; A7.SetAttrs("Width2,ColorGreen");

			// Same split for the N2 set. A3A and A7A also serve as the thresholds for Sys2, so
			// moving these fractions changes the DALDARA 16 colours too.
			FormulaData HeightA = HH2A - LL2A; HeightA.Name = "Heightb";
			FormulaData A3A = LL2A + HeightA * .3; A3A.Name = "A3b"; A3A.SetAttrs("Width2,ColorRed");
			FormulaData A5A = LL2A + HeightA * .5; A5A.Name = "A5b"; A5A.SetAttrs("Width3,ColorBlue");
			FormulaData A7A = LL2A + HeightA * .7; A7A.Name = "A7b"; A7A.SetAttrs("Width2,ColorGreen");

			// The condition 1.0 holds on every bar, so each zone is filled across the whole chart:
			// top from HH2 to A7, middle from A7 down to A3, bottom from A3 to LL2. The second
			// group repeats this for the N2 levels with a different brush.
			FormulaData Fill = FILLRGN(1.0, HH2, A7); Fill.SetAttrs("ExtendLR,Brush#157FFF00");
			FormulaData Fillb = FILLRGN(1.0, A3, A7); Fillb.SetAttrs("ExtendLR,Brush#15FFFF00");
			FormulaData Filla = FILLRGN(1.0, A3, LL2); Filla.SetAttrs("ExtendLR,Brush#15FF0000");
			FormulaData Fill2 = FILLRGN(1.0, HH2A, A7A); Fill2.SetAttrs("ExtendLR,Brush#357FFF00");
			FormulaData Fill2b = FILLRGN(1.0, A3A, A7A); Fill2b.SetAttrs("ExtendLR,Brush#35FFFF00");
			FormulaData Fill2a = FILLRGN(1.0, A3A, LL2A); Fill2a.SetAttrs("ExtendLR,Brush#35FF0000");

			// Every band and level series is kept out of the value text; the lines and fills still
			// draw.
			SETTEXTVISIBLE(HH,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HH2,false);
			SETTEXTVISIBLE(LL2,false);	
		
			SETTEXTVISIBLE(A3,false);
			SETTEXTVISIBLE(A5,false);	
			SETTEXTVISIBLE(A7,false);
			
			SETTEXTVISIBLE(HH2A,false);
			SETTEXTVISIBLE(LL2A,false);

			SETTEXTVISIBLE(A3A,false);	
			SETTEXTVISIBLE(A5A,false);
			SETTEXTVISIBLE(A7A,false);
// displays third indicator here
			FormulaData ma1         = EMA(CLOSE,5);  ma1.Name = "MA1";  ma1.SetAttrs("Width2,ColorBlue");
			// maMx and maMn take the higher and the lower of the two EMAs on each bar, which gives
			// Sys1 a single upper and a single lower line to test.
			FormulaData ma2         = EMA(CLOSE,9);  ma2.Name = "MA2";  ma2.SetAttrs("Width2,ColorRed");
			FormulaData maMx        = MAX(ma1,ma2);  maMx.Name= "MAmx";                    //of the two
			FormulaData maMn        = MIN(ma1,ma2);  maMn.Name= "MAmn";                    //of the two
			// Each fill shades between the EMAs only on bars where its condition holds, one brush
			// where the 5-bar EMA is above and the other where the 9-bar EMA is above. Bars where
			// they are equal get neither.
			FormulaData rangemaMx   = FILLRGN(ma1>ma2,ma1,ma2); rangemaMx.SetAttrs("Brush#500000FF");
			FormulaData rangemaMn   = FILLRGN(ma2>ma1,ma2,ma1); rangemaMn.SetAttrs("Brush#50FF0000");
			
			SETTEXTVISIBLE(ma1,false);
			SETTEXTVISIBLE(ma2,false);

			// Each rating is 1 at or above the upper line, -1 below the lower line and 0 in
			// between. With EMAs of 10 and 12, a close of 12 gives 1, a close of 11 gives 0 and a
			// close of 9.5 gives -1. Sys2 tests the N2 levels A7A and A3A, and Sys3 tests the N1
			// levels A7 and A3.
			FormulaData Sys1= IF(CLOSE>=maMx,1,IF(CLOSE<maMn,-1,0));  Sys1.Name="Sys1";
			FormulaData Sys2= IF(CLOSE>=A7A,1,IF(CLOSE<A3A,-1,0));  Sys2.Name="Sys2";
			FormulaData Sys3= IF(CLOSE>=A7,1,IF(CLOSE<A3,-1,0));  Sys3.Name="Sys3";

				// The RSIs read the midpoint of open and close, not of high and low. There are 23
				// periods, from 3 to 240 bars.
				FormulaData Price = (OPEN + CLOSE)/2;      Price.Name="Price";
				FormulaData RSIA  = RSI(Price ,3);       RSIA.Name="RSIA";
				FormulaData RSIB  = RSI(Price ,5);       RSIB.Name="RSIB";
				FormulaData RSIC  = RSI(Price ,8);       RSIC.Name="RSIC";
				FormulaData RSID  = RSI(Price ,10);      RSID.Name="RSID";
				FormulaData RSIE  = RSI(Price ,12);      RSIE.Name="RSIE";
				FormulaData RSIF  = RSI(Price ,15);      RSIF.Name="RSIF";
				FormulaData RSIG  = RSI(Price ,20);      RSIG.Name="RSIG";
				FormulaData RSIH  = RSI(Price ,25);      RSIH.Name="RSIH";
				FormulaData RSII  = RSI(Price ,30);      RSII.Name="RSII";
				FormulaData RSIJ  = RSI(Price ,32);      RSIJ.Name="RSIJ";
				FormulaData RSIK  = RSI(Price ,35);      RSIK.Name="RSIK";
				FormulaData RSIL  = RSI(Price ,40);      RSIL.Name="RSIL";
				FormulaData RSIM  = RSI(Price ,45);      RSIM.Name="RSIM";
				FormulaData RSIN  = RSI(Price ,48);      RSIN.Name="RSIN";
				FormulaData RSIO  = RSI(Price ,50);      RSIO.Name="RSIO";
				FormulaData RSIP  = RSI(Price ,60);      RSIP.Name="RSIP";
				FormulaData RSIQ  = RSI(Price ,80);      RSIQ.Name="RSIQ";
				FormulaData RSIR  = RSI(Price ,100);     RSIR.Name="RSIR";
				FormulaData RSIS  = RSI(Price ,120);     RSIS.Name="RSIS";
				FormulaData RSIT  = RSI(Price ,140);     RSIT.Name="RSIT";
				FormulaData RSIU  = RSI(Price ,160);     RSIU.Name="RSIU";
				FormulaData RSIV  = RSI(Price ,180);     RSIV.Name="RSIV";
				FormulaData RSIW  = RSI(Price ,200);     RSIW.Name="RSIW";
				FormulaData RSIX  = RSI(Price ,240);     RSIX.Name="RSIX";
				// Each ratio divides a shorter RSI by a longer one, so a value above 1 means the
				// shorter one reads higher. With RSIA 60 and RSIE 50, Diff1 is 1.2. RSIB, RSID,
				// RSIQ and RSIR appear only once each, and RSIJ and RSIS appear only as divisors.
				FormulaData Diff1 = RSIA/RSIE;          Diff1.Name="Diff1";
				FormulaData Diff2 = RSIB/RSIG;          Diff2.Name="Diff2";
				FormulaData Diff3 = RSIC/RSIJ;          Diff3.Name="Diff3";
				FormulaData Diff4 = RSID/RSIL;          Diff4.Name="Diff4";
				FormulaData Diff5 = RSIE/RSIN;          Diff5.Name="Diff5";
				FormulaData Diff6 = RSIF/RSIP;          Diff6.Name="Diff6";
				FormulaData Diff7 = RSIG/RSIQ;          Diff7.Name="Diff7";
				FormulaData Diff8 = RSIH/RSIR;          Diff8.Name="Diff8";
				FormulaData Diff9 = RSII/RSIS;          Diff9.Name="Diff9";
				FormulaData Diff10= RSIK/RSIT;          Diff10.Name="Diff10";
				FormulaData Diff11= RSIL/RSIU;          Diff11.Name="Diff11";
				FormulaData Diff12= RSIM/RSIV;          Diff12.Name="Diff12";
				FormulaData Diff13= RSIO/RSIW;          Diff13.Name="Diff13";
				FormulaData Diff14= RSIP/RSIX;          Diff14.Name="Diff14";
				// TotalDiff is the plain mean of the fourteen ratios. If seven ratios are 1.2 and
				// seven are 0.9, it is 1.05. Only mode 1 reads it, and it compares each bar with
				// the bar before.
				FormulaData TotalDiff=(Diff1+Diff2+Diff3+Diff4+Diff5+Diff6+Diff7+Diff8+Diff9+Diff10+Diff11+Diff12+Diff13+Diff14)/14; TotalDiff.Name="TotalDiff";
				// Both compare with REF(CLOSE,1), the prior bar's close. Every AA series tests one
				// of them to choose between a white body and a filled body.
				FormulaData Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name="Closeup";
				FormulaData Closedn = CLOSE <  REF(CLOSE,1); Closedn.Name="CloseDn";
				// AA1 to AA4 use DALDARA 1. A TotalDiff that falls from the prior bar gives dark red,
				// and one that rises or holds gives green. A white body marks an up close and a
				// filled body a down close. Closeup counts an unchanged close as up, so each bar
				// after the first falls into exactly one of the Closeup or Closedn pairs.
				FormulaData AA1 = IF(DALDARA==1 & TotalDiff< REF(TotalDiff,1) & Closeup, STOCK, NaN); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				// Filled dark red body: TotalDiff fell and the close fell.
				FormulaData AA2 = IF(DALDARA==1 & TotalDiff< REF(TotalDiff,1) & Closedn, STOCK, NaN); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
				// Outline green body: TotalDiff held or rose and the close held or rose.
				FormulaData AA3 = IF(DALDARA==1 & TotalDiff>=REF(TotalDiff,1) & Closeup, STOCK, NaN); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
				// Filled green body: TotalDiff held or rose but the close fell.
				FormulaData AA4 = IF(DALDARA==1 & TotalDiff>=REF(TotalDiff,1) & Closedn, STOCK, NaN); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
				// The nested IF goes from DALDARA 2 (Diff1) to DALDARA 15 (Diff14), so only the ratio for
				// the chosen mode is tested. A ratio below 1 means the shorter RSI is under the
				// longer one. AA5 and AA6 colour those bars dark red, and AA7 and AA8 colour
				// ratios of 1 or more blue.
				FormulaData AA5 = IF(DALDARA==2 & Diff1<1 & Closeup,STOCK,IF(DALDARA==3 & Diff2<1 & Closeup,STOCK,IF(DALDARA==4 & Diff3<1 & Closeup,STOCK,IF(DALDARA==5 & Diff4<1 & Closeup,STOCK,IF(DALDARA==6 & Diff5<1 & Closeup,STOCK,IF(DALDARA==7 & Diff6<1 & Closeup,STOCK,IF(DALDARA==8 & Diff7<1 & Closeup,STOCK,IF(DALDARA==9 & Diff8<1 & Closeup,STOCK,IF(DALDARA==10 & Diff9<1 & Closeup,STOCK,IF(DALDARA==11 & Diff10<1 & Closeup,STOCK,IF(DALDARA==12 & Diff11<1 & Closeup,STOCK,IF(DALDARA==13 & Diff12<1 & Closeup,STOCK,IF(DALDARA==14 & Diff13<1 & Closeup,STOCK,IF(DALDARA==15 & Diff14<1 & Closeup,STOCK,NaN)))))))))))))); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				// Filled dark red body for a ratio below 1 on a down close. The mode number minus
				// one gives the Diff index, so mode 7 tests Diff6, the 15 to 60 bar pair.
				FormulaData AA6 = IF(DALDARA==2 & Diff1<1  & Closedn,STOCK,IF(DALDARA==3 & Diff2<1  & Closedn,STOCK,IF(DALDARA==4 & Diff3<1  & Closedn,STOCK,IF(DALDARA==5 & Diff4<1  & Closedn,STOCK,IF(DALDARA==6 & Diff5<1  & Closedn,STOCK,IF(DALDARA==7 & Diff6<1  & Closedn,STOCK,IF(DALDARA==8 & Diff7<1  & Closedn,STOCK,IF(DALDARA==9 & Diff8<1  & Closedn,STOCK,IF(DALDARA==10 & Diff9<1 & Closedn,STOCK,IF(DALDARA==11 & Diff10<1& Closedn,STOCK,IF(DALDARA==12 & Diff11<1& Closedn,STOCK,IF(DALDARA==13 & Diff12<1& Closedn,STOCK,IF(DALDARA==14 & Diff13<1& Closedn,STOCK,IF(DALDARA==15 & Diff14<1& Closedn,STOCK,NaN)))))))))))))); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
				// White body with a blue outline for a ratio of 1 or more on an up close. Between
				// them, AA5 to AA8 cover both sides of 1 and both close directions, so each bar
				// falls into one of the four.
				FormulaData AA7 = IF(DALDARA==2 & Diff1>=1 & Closeup,STOCK,IF(DALDARA==3 & Diff2>=1 & Closeup,STOCK,IF(DALDARA==4 & Diff3>=1 & Closeup,STOCK,IF(DALDARA==5 & Diff4>=1 & Closeup,STOCK,IF(DALDARA==6 & Diff5>=1 & Closeup,STOCK,IF(DALDARA==7 & Diff6>=1 & Closeup,STOCK,IF(DALDARA==8 & Diff7>=1 & Closeup,STOCK,IF(DALDARA==9 & Diff8>=1 & Closeup,STOCK,IF(DALDARA==10 & Diff9>=1 & Closeup,STOCK,IF(DALDARA==11 & Diff10>=1 & Closeup,STOCK,IF(DALDARA==12 & Diff11>=1 &Closeup,STOCK,IF(DALDARA==13 & Diff12>=1 & Closeup,STOCK,IF(DALDARA==14 & Diff13>=1 & Closeup,STOCK,IF(DALDARA==15 & Diff14>=1 & Closeup,STOCK,NaN)))))))))))))); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA8 = IF(DALDARA==2 & Diff1>=1 & Closedn,STOCK,IF(DALDARA==3 & Diff2>=1 & Closedn,STOCK,IF(DALDARA==4 & Diff3>=1 & Closedn,STOCK,IF(DALDARA==5 & Diff4>=1 & Closedn,STOCK,IF(DALDARA==6 & Diff5>=1 & Closedn,STOCK,IF(DALDARA==7 & Diff6>=1 & Closedn,STOCK,IF(DALDARA==8 & Diff7>=1 & Closedn,STOCK,IF(DALDARA==9 & Diff8>=1 & Closedn,STOCK,IF(DALDARA==10 & Diff9>=1 & Closedn,STOCK,IF(DALDARA==11 & Diff10>=1 & Closedn,STOCK,IF(DALDARA==12 & Diff11>=1& Closedn,STOCK,IF(DALDARA==13 & Diff12>=1& Closedn,STOCK,IF(DALDARA==14 & Diff13>=1& Closedn,STOCK,IF(DALDARA==15 & Diff14>=1& Closedn,STOCK,NaN)))))))))))))); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				// AA9 to AA14 use Sys1 with DALDARA 18. Blue is above both EMAs, dark red is below
				// both and gold is between them.
				FormulaData AA9 = IF(DALDARA==18 & Sys1==-1 & Closeup,STOCK,NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				FormulaData AA10= IF(DALDARA==18 & Sys1==-1 & Closedn,STOCK,NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
				FormulaData AA11= IF(DALDARA==18 & Sys1==1 & Closeup,STOCK,NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA12= IF(DALDARA==18 & Sys1==1 & Closedn,STOCK,NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
				FormulaData AA13= IF(DALDARA==18 & Sys1==0 & Closeup,STOCK,NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				FormulaData AA14= IF(DALDARA==18 & Sys1==0 & Closedn,STOCK,NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
				// AA15 to AA20 use Sys2, the N2 band levels, with DALDARA 16, and AA21 to AA26 use
				// Sys3, the N1 levels, with DALDARA 17. They follow the same scheme as AA9 to
				// AA14: dark red below A3, blue at or above A7 and gold in between, with a white
				// body on up closes.
				FormulaData AA15= IF(DALDARA==16 & Sys2==-1 & Closeup,STOCK,NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				FormulaData AA16= IF(DALDARA==16 & Sys2==-1 & Closedn,STOCK,NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
				FormulaData AA17= IF(DALDARA==16 & Sys2==1 & Closeup,STOCK,NaN); AA17.Name="AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA18= IF(DALDARA==16 & Sys2==1 & Closedn,STOCK,NaN); AA18.Name="AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
				FormulaData AA19= IF(DALDARA==16 & Sys2==0 & Closeup,STOCK,NaN); AA19.Name="AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				FormulaData AA20= IF(DALDARA==16 & Sys2==0 & Closedn,STOCK,NaN); AA20.Name="AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
				FormulaData AA21= IF(DALDARA==17 & Sys3==-1 & Closeup,STOCK,NaN); AA21.Name="AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				FormulaData AA22= IF(DALDARA==17 & Sys3==-1 & Closedn,STOCK,NaN); AA22.Name="AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
				FormulaData AA23= IF(DALDARA==17 & Sys3==1 & Closeup,STOCK,NaN); AA23.Name="AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				FormulaData AA24= IF(DALDARA==17 & Sys3==1 & Closedn,STOCK,NaN); AA24.Name="AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
				FormulaData AA25= IF(DALDARA==17 & Sys3==0 & Closeup,STOCK,NaN); AA25.Name="AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				FormulaData AA26= IF(DALDARA==17 & Sys3==0 & Closedn,STOCK,NaN); AA26.Name="AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

				// The coloured candle series are kept out of the value text as well, so only the
				// candles show their colours.
				SETTEXTVISIBLE(AA1,false);
				SETTEXTVISIBLE(AA2,false);
				SETTEXTVISIBLE(AA3,false);
				SETTEXTVISIBLE(AA4,false);
				SETTEXTVISIBLE(AA5,false);
				SETTEXTVISIBLE(AA6,false);
				SETTEXTVISIBLE(AA7,false);
				SETTEXTVISIBLE(AA8,false);
				SETTEXTVISIBLE(AA9,false);
				SETTEXTVISIBLE(AA10,false);
				SETTEXTVISIBLE(AA11,false);
				SETTEXTVISIBLE(AA12,false);
				SETTEXTVISIBLE(AA13,false);
				SETTEXTVISIBLE(AA14,false);
				SETTEXTVISIBLE(AA15,false);
				SETTEXTVISIBLE(AA16,false);
				SETTEXTVISIBLE(AA17,false);
				SETTEXTVISIBLE(AA18,false);
				SETTEXTVISIBLE(AA19,false);
				SETTEXTVISIBLE(AA20,false);
				SETTEXTVISIBLE(AA21,false);
				SETTEXTVISIBLE(AA22,false);
				SETTEXTVISIBLE(AA23,false);
				SETTEXTVISIBLE(AA24,false);
				SETTEXTVISIBLE(AA25,false);
				SETTEXTVISIBLE(AA26,false);

			// Mid, MidA, Height, HeightA, the Sys ratings, the RSIs and the ratios are not in the
			// package; they only feed the series that are. The AA series come last in this order.
			return new FormulaPackage(new FormulaData[]{HH,LL,HH2,LL2,HH2A,LL2A,A3,A5,A7,A3A,A5A,A7A,Fill,Fillb,Filla,Fill2,Fill2b,Fill2a,ma1,ma2,rangemaMx,rangemaMn,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26},"");
   
    }

		/// <summary>
		/// The chart lists the indicator as "Bands" and gives it an empty description.
		/// </summary>
		public override string LongName {get {return "Bands";} }
		public override string Description {get {return "";} }

    }
}
