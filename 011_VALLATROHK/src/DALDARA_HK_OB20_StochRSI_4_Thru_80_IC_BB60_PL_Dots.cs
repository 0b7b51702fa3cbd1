/*
 * Builds a chart overlay from bar data: a band around a one-bar-delayed average of the typical
 * price, Ichimoku-style lines with shaded regions, a short pivot channel with fills, and optional
 * bar colouring. The colouring can come from twenty stochastic RSIs, the pivot channel or the
 * Tenkan/Kijun pair. All work happens in Run, which reads the seven public fields and derives
 * every series from the data provider it is given. The constructor registers parameters under
 * names that match those fields, and Run returns the drawable series as one package.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/*
	The UserCategory attribute specifies the name of the category under which this formula will be listed
	within the formula manager.  This will be the highest level parent of the treeview categories (essentially the root level).
	*/
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_StochRSI_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// BBN is the bar count for both the band's average and its standard deviation. P1 and P2
		/// scale the inner and outer bands.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// KIJUNPERIOD does more than set the Kijun window: it is also the Chikou and Senkou shift,
		/// and doubled it is the Senkou B window (26 gives 52).
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero hides the Chikou series by filling it with NaN; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses the bar-colouring rule: 1 to 21 use the RSI votes, 22 uses the pivot channel and
		/// 23 uses Tenkan/Kijun. Any other value leaves every AA series empty.
		/// </summary>
		public double DALDARA;
		
		/// <summary>
		/// Each AddParam gives a name, a default and two bounds; for example, BBN defaults to 60
		/// within 10 to 100. The names match the fields above when case is ignored.
		/// </summary>
		public DALDARA_HK_OB20_StochRSI_4_Thru_80_IC_BB60_PL_Dots()
		{
			AddParam("BBN","60", "10", "100","", FormulaParamType.numeric);
			AddParam("P1","1", ".8", "3","", FormulaParamType.numeric);
			AddParam("P2","2", "1.8", "4","", FormulaParamType.numeric);
			AddParam("TenkanPeriod","9", "0", "100","", FormulaParamType.numeric);
			AddParam("KijunPeriod","26", "0", "100","", FormulaParamType.numeric);
			AddParam("Chikou_Plt","0", "0", "1","", FormulaParamType.numeric);
			AddParam("DALDARA","2", "0", "23","", FormulaParamType.numeric);
		}

		/// <summary>
		/// Builds each series from the provider set on the first line. Later series reuse earlier
		/// ones, so the order of the statements matters: for example, the AA series need Total, A1
		/// to A20, Closeup and CloseDn to exist first.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// The REF by one bar means the centre line on a bar uses typical prices only up to the
			// previous bar. With BBN 60 it averages (H+L+C)/3 over the 60 bars before the current
			// one.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
				MID.Name =	"MID";
				MID.SetAttrs("Width3,ColorBlue");

			// The deviation is not delayed, unlike MID. For example, with MID 100, a deviation of
			// 2 and P1 1, HL is 102 and LL is 98.
			FormulaData HL = MID + P1 *STDP(CLOSE,BBN);
				HL.Name =	"HL";
				HL.SetAttrs("Width2,ColorBlack");

			FormulaData LL = MID - P1 *STDP(CLOSE,BBN);
				LL.Name =	"LL";
				LL.SetAttrs("Width2,ColorBlack");

			// The outer band uses P2. With the same numbers and P2 2, HL2 is 104 and LL2 is 96.
			FormulaData HL2 = MID + P2 *STDP(CLOSE,BBN);
				HL2.Name =	"HL2";
				HL2.SetAttrs("Width2,ColorBlack");
			
			FormulaData LL2 = MID - P2 *STDP(CLOSE,BBN);
				LL2.Name =	"LL2";
				LL2.SetAttrs("Width2,ColorBlack");
				
				SETTEXTVISIBLE(MID,false);
				SETTEXTVISIBLE(HL,false);
				SETTEXTVISIBLE(LL,false);
				SETTEXTVISIBLE(HL2,false);
				SETTEXTVISIBLE(LL2,false);
			
			// Midpoint of the highest high and lowest low over the window; for example, a high of
			// 110 and a low of 90 give 100.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
				Tenkan.Name =	"Tenkan";
				Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;
				Kijun.Name =	"Kijun";
				Kijun.SetAttrs("ColorMagenta");

			// The negative offset takes the close from KIJUNPERIOD bars later, so the newest
			// KIJUNPERIOD bars have no later close to show.
			FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
				Chikou.Name =	"Chikou";
				Chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK bound the Tenkan/Kijun pair from below and above. They feed the fills
			// and the DALDARA 23 tests.
			FormulaData MnTK = MIN(Tenkan,Kijun);
				MnTK.Name =	"MnTK";

			FormulaData MxTK = MAX(Tenkan,Kijun);
				MxTK.Name =	"MxTK";
				
			FormulaData BLTK = Tenkan>=Kijun;
				BLTK.Name =	"BLTK";

			FormulaData BRTK = Tenkan<Kijun;
				BRTK.Name =	"BRTK";

			// SenkouA on each bar is the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun)/2,KIJUNPERIOD);
				SenkouA.Name =	"SenkouA";
				SenkouA.SetAttrs("colorBlue");

			// SenkouB is the midpoint of the range over twice the Kijun window, taken KIJUNPERIOD
			// bars earlier. With 26, it is the 52-bar midpoint from 26 bars back.
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD)) / 2,KIJUNPERIOD);
				SenkouB.Name =	"SenkouB";
				SenkouB.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(SenkouA,SenkouB);
				MnSAB.Name =	"MnSAB";

			FormulaData MxSAB = MAX(SenkouA,SenkouB);
				MxSAB.Name =	"MxSAB";

			FormulaData BLSAB = SenkouA>=SenkouB;
				BLSAB.Name =	"BLSAB";

			FormulaData BRSAB = SenkouA<SenkouB;
				BRSAB.Name =	"BRSAB";

			// Shades only when both Tenkan and Kijun sit above both Senkou lines, between the
			// lower of the pair and the top of the cloud.
			FormulaData m_PnLm1 = FILLRGN((MnTK>MxSAB),MnTK,MxSAB);
				m_PnLm1.SetAttrs("Brush#307FFF00"); // light LimeGreen

			// The mirror case: shades only when the pair is wholly below the cloud, from the upper
			// of the pair down to the cloud's bottom.
			FormulaData m_PnMp1 = FILLRGN((MxTK<MnSAB),MxTK,MnSAB);
				m_PnMp1.SetAttrs("Brush#30F4A460"); // SandyBrown

			// The cloud is shaded blue where A is above B and red where B is above A. Bars where
			// the two are equal get neither fill.
			FormulaData m_PnMp2 = FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB);;
				m_PnMp2.SetAttrs("Brush#300000FF");	// light blue

			FormulaData m_PnLm2 = FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB);
				m_PnLm2.SetAttrs("Brush#30FF0000");	// light red

			// Tenkan/Kijun fills use strict comparisons, so bars where the lines are equal are not
			// shaded.
			FormulaData m_PnRm1 = FILLRGN((Tenkan>Kijun), Tenkan,Kijun);
				m_PnRm1.SetAttrs("Brush#3500FFFF");

			FormulaData m_PnRm2 = FILLRGN((Kijun>Tenkan), Tenkan,Kijun);
				m_PnRm2.SetAttrs("Brush#30FF00FF");
				
				SETTEXTVISIBLE(Tenkan,false);
				SETTEXTVISIBLE(Kijun,false);
				SETTEXTVISIBLE(Chikou,false);
				SETTEXTVISIBLE(SenkouA,false);
				SETTEXTVISIBLE(SenkouB,false);
				
				
			// DD is a 3-bar typical-price average delayed one bar, and DD1 is DD one bar further
			// back. Together they form the pivot channel used by DALDARA 22.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
				DD.Name =	"DD";
				DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
				DD1.Name =	"DD1";
				DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
				WD.Name =	"WD";
				WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn are the upper and lower edges of that channel, whichever of DD and DD1
			// is higher.
			FormulaData PLmx = MAX(DD,DD1);
				PLmx.Name =	"PLmx";

			FormulaData PLmn = MIN(DD,DD1);
				PLmn.Name =	"PLmn";
		
				SETTEXTVISIBLE(DD,false);
				SETTEXTVISIBLE(DD1,false);
				SETTEXTVISIBLE(WD,false);

			// The channel is shaded lime when DD is rising and green when it is falling. There is
			// no fill when DD equals DD1.
			FormulaData m_PnLS = FILLRGN((DD>DD1),DD,DD1);
				m_PnLS.SetAttrs("Brush#5000FF00"); // LimeGreen

			FormulaData m_PnLb = FILLRGN((DD<DD1),DD,DD1);
				m_PnLb.SetAttrs("Brush#80008000"); // Green

			// The twenty RSI periods step by 4, so RSI k uses 4·k bars, from 4 up to 80.
			FormulaData WRSI1 = RSI(CLOSE, 4);
				WRSI1.Name =	"WRSI1";

			// Places the RSI within its own range over the same number of bars as its period,
			// giving values from 0 to 1. For example, an RSI of 60 in a range of 40 to 80 gives
			// 0.5.
			FormulaData STOCHRSI1 = (WRSI1 - LLV(WRSI1, 4)) / (HHV(WRSI1, 4) - LLV(WRSI1,4));
				STOCHRSI1.Name =	"STOCHRSI1";
	
			FormulaData WRSI2 = RSI(CLOSE, 8);	
				WRSI2.Name =	"WRSI2";

			FormulaData STOCHRSI2 = (WRSI2 - LLV(WRSI2, 8)) / (HHV(WRSI2, 8) - LLV(WRSI2, 8));
				STOCHRSI2.Name =	"STOCHRSI2";

			FormulaData WRSI3 = RSI(CLOSE, 12);
				WRSI3.Name =	"WRSI3";

			FormulaData STOCHRSI3 = (WRSI3 - LLV(WRSI3, 12)) / (HHV(WRSI3, 12) - LLV(WRSI3, 12));
				STOCHRSI3.Name =	"STOCHRSI3";

			FormulaData WRSI4 = RSI(CLOSE, 16);
				WRSI4.Name =	"WRSI4";

			FormulaData STOCHRSI4 = (WRSI4 - LLV(WRSI4, 16)) / (HHV(WRSI4, 16) - LLV(WRSI4, 16));
				STOCHRSI4.Name =	"STOCHRSI4";

			FormulaData WRSI5 = RSI(CLOSE, 20);
				WRSI5.Name =	"WRSI5";

			FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 20)) / (HHV(WRSI5, 20) - LLV(WRSI5, 20));
				STOCHRSI5.Name =	"STOCHRSI5";

			FormulaData WRSI6 = RSI(CLOSE, 24);
				WRSI6.Name =	"WRSI6";

			FormulaData STOCHRSI6 = (WRSI6 - LLV(WRSI6, 24)) / (HHV(WRSI6, 24) - LLV(WRSI6, 24));
				STOCHRSI6.Name =	"STOCHRSI6";

			FormulaData WRSI7 = RSI(CLOSE, 28);
				WRSI7.Name =	"WRSI7";

			FormulaData STOCHRSI7 = (WRSI7 - LLV(WRSI7, 28)) / (HHV(WRSI7, 28) - LLV(WRSI7, 28));
				STOCHRSI7.Name =	"STOCHRSI7";

			FormulaData WRSI8 = RSI(CLOSE, 32);
				WRSI8.Name =	"WRSI8";

			FormulaData STOCHRSI8 = (WRSI8 - LLV(WRSI8, 32)) / (HHV(WRSI8, 32) - LLV(WRSI8, 32));
				STOCHRSI8.Name =	"STOCHRSI8";

			FormulaData WRSI9 = RSI(CLOSE, 36);
				WRSI9.Name =	"WRSI9";

			FormulaData STOCHRSI9 = (WRSI9 - LLV(WRSI9, 36)) / (HHV(WRSI9, 36) - LLV(WRSI9, 36));
				STOCHRSI9.Name =	"STOCHRSI9";

			FormulaData WRSI10 = RSI(CLOSE, 40);
				WRSI10.Name =	"WRSI10";

			FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 40)) / (HHV(WRSI10, 40) - LLV(WRSI10, 40));
				STOCHRSI10.Name =	"STOCHRSI10";

			FormulaData WRSI11 = RSI(CLOSE, 44);
				WRSI11.Name =	"WRSI11";

			FormulaData STOCHRSI11 = (WRSI11 - LLV(WRSI11, 44)) / (HHV(WRSI11, 44) - LLV(WRSI11, 44));
				STOCHRSI11.Name =	"STOCHRSI11";
				
			FormulaData WRSI12 = RSI(CLOSE, 48);
				WRSI12.Name =	"WRSI12";

			FormulaData STOCHRSI12 = (WRSI12 - LLV(WRSI12, 48)) / (HHV(WRSI12, 48) - LLV(WRSI12, 48));
				STOCHRSI12.Name =	"STOCHRSI12";

			FormulaData WRSI13 = RSI(CLOSE, 52);
				WRSI13.Name =	"WRSI13";

			FormulaData STOCHRSI13 = (WRSI13 - LLV(WRSI13, 52)) / (HHV(WRSI13, 52) - LLV(WRSI13, 52));
				STOCHRSI13.Name =	"STOCHRSI13";

			FormulaData WRSI14= RSI(CLOSE, 56);
				WRSI14.Name =	"WRSI14";

			FormulaData STOCHRSI14 = (WRSI14 - LLV(WRSI14, 56)) / (HHV(WRSI14, 56) - LLV(WRSI14, 56));
				STOCHRSI14.Name =	"STOCHRSI14";

			FormulaData WRSI15 = RSI(CLOSE, 60);
				WRSI15.Name =	"WRSI15";

			FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 60)) / (HHV(WRSI15, 60) - LLV(WRSI15, 60));
				STOCHRSI15.Name =	"STOCHRSI15";

			FormulaData WRSI16 = RSI(CLOSE, 64);
				WRSI16.Name =	"WRSI16";

			FormulaData STOCHRSI16 = (WRSI16 - LLV(WRSI16, 64)) / (HHV(WRSI16, 64) - LLV(WRSI16, 64));
				STOCHRSI16.Name =	"STOCHRSI16";

			FormulaData WRSI17 = RSI(CLOSE, 68);
				WRSI17.Name =	"WRSI17";

			FormulaData STOCHRSI17 = (WRSI17 - LLV(WRSI17, 68)) / (HHV(WRSI17, 68) - LLV(WRSI17, 68));
				STOCHRSI17.Name =	"STOCHRSI17";

			FormulaData WRSI18 = RSI(CLOSE, 72);
				WRSI18.Name =	"WRSI18";

			FormulaData STOCHRSI18 = (WRSI18 - LLV(WRSI18, 72)) / (HHV(WRSI18, 72) - LLV(WRSI18, 72));
				STOCHRSI18.Name =	"STOCHRSI18";

			FormulaData WRSI19= RSI(CLOSE, 76);
				WRSI19.Name =	"WRSI19";

			FormulaData STOCHRSI19 = (WRSI19 - LLV(WRSI19, 76)) / (HHV(WRSI19, 76) - LLV(WRSI19, 76));
				STOCHRSI19.Name =	"STOCHRSI19";

			FormulaData WRSI20 = RSI(CLOSE, 80);
				WRSI20.Name =	"WRSI20";

			FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 80)) / (HHV(WRSI20, 80) - LLV(WRSI20, 80));
				STOCHRSI20.Name =	"STOCHRSI20";

			// Each A is a vote: 1 when its stochastic RSI is at or above 0.5, otherwise 0.
			FormulaData A1 = IF(STOCHRSI1>=.5,1,0);
				A1.Name =	"A1";

			FormulaData A2 = IF(STOCHRSI2>=.5,1,0);
				A2.Name =	"A2";

			FormulaData A3 = IF(STOCHRSI3>=.5,1,0);
				A3.Name =	"A3";

			FormulaData A4 = IF(STOCHRSI4>=.5,1,0);
				A4.Name =	"A4";

			FormulaData A5 = IF(STOCHRSI5>=.5,1,0);
				A5.Name =	"A5";

			FormulaData A6 = IF(STOCHRSI6>=.5,1,0);
				A6.Name =	"A6";

			FormulaData A7 = IF(STOCHRSI7>=.5,1,0);
				A7.Name =	"A7";

			FormulaData A8 = IF(STOCHRSI8>=.5,1,0);
				A8.Name =	"A8";

			FormulaData A9 = IF(STOCHRSI9>=.5,1,0);
				A9.Name =	"A9";

			FormulaData A10 = IF(STOCHRSI10>=.5,1,0);
				A10.Name =	"A10";

			FormulaData A11 = IF(STOCHRSI11>=.5,1,0);
				A11.Name =	"A11";
				
			FormulaData A12 = IF(STOCHRSI12>=.5,1,0);
				A12.Name =	"A12";

			FormulaData A13 = IF(STOCHRSI13>=.5,1,0);
				A13.Name =	"A13";

			FormulaData A14 = IF(STOCHRSI14>=.5,1,0);
				A14.Name =	"A14";

			FormulaData A15 = IF(STOCHRSI15>=.5,1,0);
				A15.Name =	"A15";

			FormulaData A16 = IF(STOCHRSI16>=.5,1,0);
				A16.Name =	"A16";

			FormulaData A17 = IF(STOCHRSI17>=.5,1,0);
				A17.Name =	"A17";

			FormulaData A18 = IF(STOCHRSI18>=.5,1,0);
				A18.Name =	"A18";

			FormulaData A19 = IF(STOCHRSI19>=.5,1,0);
				A19.Name =	"A19";

			FormulaData A20= IF(STOCHRSI20>=.5,1,0);
				A20.Name =	"A20";

			// Counts the votes, so Total runs from 0 to 20. DALDARA 1 looks only at whether it
			// fell from the previous bar.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
				Total.Name ="Total";
				Total.SetAttrs("Width3,ColorBlack");
			
			FormulaData TotalA = MA(Total,5);
				TotalA.Name =	"TotalA";
				TotalA.SetAttrs("Width3,ColorRed");


			// An unchanged close counts as up. Because CloseDn is the strict opposite, at most one
			// of the two holds on any bar.
			FormulaData Closeup=CLOSE>=REF(CLOSE,1);
				Closeup.Name =	"Closeup";

			FormulaData CloseDn = CLOSE<REF(CLOSE,1);
				CloseDn.Name =	"CloseDn";

			// DALDARA picks which colouring rule the four AA1–AA4 series use. DALDARA 1 compares Total
			// with the previous bar. DALDARA n from 2 to 21 tests A(n-1); for example, DALDARA 5 tests A4,
			// which comes from the 16-period RSI. Any other DALDARA leaves all four series NaN, so
			// these series draw no bar.
			FormulaData AA1 = IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,Double.NaN)))))))))))))))))))));
				// For a given DALDARA, only one branch of the nested IF can match, so the order of
				// the branches does not matter. AA1 to AA4 split bars by vote (0 or 1) and by
				// close direction, so at most one of them is set on a bar.
				AA1.Name =	"AA1";
				// Up closes get a white body and down closes a filled body; the outline colour
				// marks the vote: dark red when the vote is 0 and blue when it is 1.
				AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
						 
			FormulaData AA2 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,Double.NaN)))))))))))))))))))));
				AA2.Name =	"AA2";
				AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,Double.NaN)))))))))))))))))))));
				AA3.Name =	"AA3";
				AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,Double.NaN)))))))))))))))))))));
				AA4.Name =	"AA4";
				AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 compares the close with the two pivot lines. A close exactly equal to PLmn
			// while still below PLmx meets none of the three tests (< PLmn, >= PLmx, strictly
			// between), so no AA5–AA10 bar is drawn for it.
			FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,Double.NaN);
				// Red marks closes below the channel, blue closes at or above it, and gold closes
				// inside it. As above, the body is white on up closes and filled on down closes.
				AA5.Name =	"AA5";
				AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData	AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,Double.NaN);
				AA6.Name =	"AA6";
				AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// When DD equals DD1, the two edges coincide and a close on them passes the >= PLmx
			// test, so it is coloured blue.
			FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,Double.NaN);
				AA7.Name =	"AA7";
				AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,Double.NaN);
				AA8.Name =	"AA8";
				AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA9 = IF(DALDARA==22 & CLOSE>PLmn & CLOSE<PLmx & Closeup,STOCK,Double.NaN);
				AA9.Name =	"AA9";
				AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA==22 & CLOSE>PLmn & CLOSE<PLmx & CloseDn,STOCK,Double.NaN);
				AA10.Name =	"AA10";
				AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 uses the same three-way split against MnTK/MxTK. A close exactly on MnTK,
			// with MnTK below MxTK, is left uncoloured.
			FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,Double.NaN);
				// The same red, blue and gold scheme as AA5 to AA10, measured against the lower
				// and upper of Tenkan and Kijun.
				AA11.Name =	"AA11";
				AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,Double.NaN);
				AA12.Name =	"AA12";
				AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,Double.NaN);
				AA13.Name =	"AA13";
				AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,Double.NaN);
				AA14.Name =	"AA14";
				AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA15 = IF(DALDARA==23 & CLOSE>MnTK & CLOSE<MxTK & Closeup,STOCK,Double.NaN);
				AA15.Name =	"AA15";
				AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA==23 & CLOSE>MnTK & CLOSE<MxTK & CloseDn,STOCK,Double.NaN);
				AA16.Name =	"AA16";
				AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
				// Turns off the text display for each AA series.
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

			// Only the series in this array are returned. Helper series such as MnTK, PLmx, Total
			// and the A votes feed the conditions above but are not in it.
			return new FormulaPackage(new FormulaData[]{

			MID,					HL,					LL, 			HL2,				LL2,			Tenkan,					Kijun,					Chikou,					SenkouA,				SenkouB,			m_PnLm1,			m_PnMp1,			m_PnMp2,			m_PnLm2,			m_PnRm1,			m_PnRm2,			DD,					DD1,					WD,			m_PnLS,			m_PnLb,
			AA1,			AA2,					AA3,					AA4,					AA5,					AA6,				AA7,				AA8,				AA9,				AA10,				AA11,				AA12,				AA13,				AA14,					AA15,				AA16}, "");
			
		}

		
		/// <summary>
		/// The display name shown for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}

		/// <summary>
		/// This formula has no description text.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}

	}
}
