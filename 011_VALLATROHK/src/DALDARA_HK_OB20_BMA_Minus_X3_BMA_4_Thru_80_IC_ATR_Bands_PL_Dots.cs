/*
 * Builds one chart overlay from price bars. It draws bands set at fixed multiples of an averaged
 * ATR around a twice-smoothed typical price, plus Ichimoku-style lines with shaded clouds and a
 * short pivot pair with its own fill. It also draws a bar colouring picked by the DALDARA
 * parameter. Run sets the data provider first, then derives every series from earlier ones in
 * order. The colouring reads either twenty Butterworth-filter votes, their sum, or where the close
 * sits against a pair of lines. The constructor registers the parameters whose fields Run reads as
 * periods and switches.
 */
using System;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// One class holds the parameter fields and the single Run that turns them into plotted series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_X3_BMA_4_Thru_80_IC_ATR_Bands_PL_Dots: FormulaBase
    {
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Used as the look-back for Tenkan, the highest high and lowest low window.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Sets the Kijun window, the forward shift of Chikou, the backward shift of both Senkou
		/// spans, and half of SenkouB's window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero hides Chikou by filling it with NaN; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Picks the bar colouring. 1 uses the vote Total and 2 to 21 use single votes. 22 uses the
		/// DD/DD1 pair and 23 uses the Tenkan/Kijun pair.
		/// </summary>
		public double DALDARA;

        #region construct
         /// <summary>
         /// Registers one parameter per field, with names matching the fields Run reads.
         /// </summary>
         public DALDARA_HK_OB20_BMA_Minus_X3_BMA_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
			AddParam("BBN","60","10","100");
			AddParam("P1","1",".8","3");
			AddParam("P2","2","1.8","4");
			AddParam("TenkanPeriod","9","0","100");
			AddParam("KijunPeriod","26","0","100");
			// Matches CHIKOU_PLT, which Run only tests for equality with zero.
			AddParam("Chikou_Plt","0","0","1");
			// Matches DALDARA. Values 22 and 23 reach the AA5 to AA16 branches, which AA1 to AA4
			// do not cover.
			AddParam("DALDARA","2","0","23");
        }
		#endregion

        #region Run
		public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built so that every later call in Run works on the bars
            // passed in.
            DataProvider = DP;
			FormulaData MID;
			// Typical price (H+L+C)/3 averaged over BBN bars, then shifted one bar back, so each
			// bar shows the previous bar's average.
			MID= REF(MA((H + L + C)/3,BBN),1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			FormulaData Base;
			// The band centre smooths MID again over a fixed 60 bars, independent of BBN.
			Base= MA(MID,60);
			Base.Name="Base";
			FormulaData A=1*ATR(10);
			A.Name="A";
			// Band width unit: the 10-bar ATR averaged over 60 bars.
			FormulaData TR=MA(A,60);
			TR.Name="TR";
			FormulaData UB4;
			// Each band sits at Base plus or minus k times TR, with k equal to 1.618, 2.618, 4.25
			// or 6.85. With Base 100 and TR 2, UB1 is 103.236 and UB2 is 105.236. UB3 is 108.5,
			// UB4 is 113.7, and the LB lines mirror these below 100.
			UB4= Base + (6.85*TR);
			UB4.Name="UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3;
			UB3= Base + (4.25*TR );
			UB3.Name="UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			FormulaData UB2;
			UB2= Base + (2.618*TR);
			UB2.Name="UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1;
			UB1= Base + (1.618*TR);
			UB1.Name="UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			// Cen repeats Base as the plotted centre line, with its own name and style.
			FormulaData Cen=Base.Clone();
			Cen.Name="Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			FormulaData LB1;
			LB1= Base - (1.618*TR);
			LB1.Name="LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2;
			LB2= Base - (2.618*TR );
			LB2.Name="LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3;
			LB3= Base - (4.25*TR);
			LB3.Name="LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4;
			LB4= Base - (6.85*TR);
			LB4.Name="LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			FormulaData Tenkan;
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A window with
			// high 110 and low 90 gives 100.
			Tenkan= ((HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2);
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun;
			Kijun= ((HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2);
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			FormulaData Chikou;
			// REF with a positive offset reads earlier bars elsewhere in Run, so the negative
			// offset places each bar's value from the close KIJUNPERIOD bars later.
			Chikou= IF( (CHIKOU_PLT==0),Single.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK;
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. The green and
			// sandy cloud fills and the DALDARA 23 colouring use them.
			MnTK= MIN(new FormulaData[] {Tenkan, Kijun });
			MnTK.Name="MnTK";
			FormulaData MxTK;
			MxTK= MAX(new FormulaData[] {Tenkan, Kijun });
			MxTK.Name="MxTK";
			FormulaData BLTK;
			BLTK= (Tenkan >= Kijun);
			BLTK.Name="BLTK";
			FormulaData BRTK;
			BRTK= (Tenkan < Kijun);
			BRTK.Name="BRTK";
			FormulaData SenkouA;
			// SenkouA averages Tenkan and Kijun and reads that value from KIJUNPERIOD bars back.
			SenkouA= REF(((Tenkan + Kijun)/2),KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB;
			// SenkouB is the midpoint over twice the Kijun window, 52 bars at the default of 26,
			// shifted back by the same KIJUNPERIOD as SenkouA.
			SenkouB= REF(((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2),KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB;
			// MnSAB and MxSAB are the lower and upper of the two spans, used to test whether
			// Tenkan and Kijun sit wholly above or below them.
			MnSAB= MIN(new FormulaData[] {SenkouA, SenkouB });
			MnSAB.Name="MnSAB";
			FormulaData MxSAB;
			MxSAB= MAX(new FormulaData[] {SenkouA, SenkouB });
			MxSAB.Name="MxSAB";
			FormulaData BLSAB;
			BLSAB= (SenkouA >= SenkouB);
			BLSAB.Name="BLSAB";
			FormulaData BRSAB;
			BRSAB= (SenkouA < SenkouB);
			BRSAB.Name="BRSAB";
			FormulaData FillGreenAll;
			// Shades from the lower of Tenkan/Kijun down to the top span, only where both lines
			// clear both spans. FillSandyAll below is the mirror case, where both sit beneath both
			// spans.
			FillGreenAll= FILLRGN((MnTK>MxSAB),MnTK,MxSAB);
				FillGreenAll.SetAttrs("Brush#307FFF00");
			FormulaData FillSandyAll;
			FillSandyAll= FILLRGN((MxTK<MnSAB),MxTK,MnSAB);
				FillSandyAll.SetAttrs("Brush#30F4A460");
			FormulaData FillNavyAll;
			// Navy and red shade between the spans depending on which one is higher. Where SenkouA
			// equals SenkouB neither fill applies.
			FillNavyAll= FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB);
				FillNavyAll.SetAttrs("Brush#300000FF");
			FormulaData FillRedAll;
			FillRedAll= FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB);
				FillRedAll.SetAttrs("Brush#30FF0000");
			FormulaData FillTurquoiseAll;
			// Turquoise and violet shade between Tenkan and Kijun by which is higher. Equal values
			// get no fill.
			FillTurquoiseAll= FILLRGN((Tenkan>Kijun),Tenkan,Kijun);
				FillTurquoiseAll.SetAttrs("Brush#3500FFFF");
			FormulaData FillVioletAll;
			FillVioletAll= FILLRGN((Kijun>Tenkan),Tenkan,Kijun);
				FillVioletAll.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			FormulaData DD;
			// DD is a 3-bar typical price average shifted one bar back. DD1 is the same line one
			// more bar back, and WD uses 15 bars.
			DD= REF(MA((H + L + C)/3,3),1);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1;
			DD1= REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD;
			WD= REF(MA((H + L + C)/3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx;
			// PLmx and PLmn are the upper and lower of DD and DD1, the edges used by the DALDARA
			// 22 colouring.
			PLmx= MAX(new FormulaData[] {DD, DD1 });
			PLmx.Name="PLmx";
			FormulaData PLmn;
			PLmn= MIN(new FormulaData[] {DD, DD1 });
			PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			FormulaData FillGreenDD;
			// Green where DD rose against DD1 and the second fill where it fell. A flat DD gets
			// neither.
			FillGreenDD= FILLRGN((DD>DD1),DD,DD1);
				FillGreenDD.SetAttrs("Brush#5000FF00");
			FormulaData FillRedDD;
			FillRedDD= FILLRGN((DD<DD1),DD,DD1);
				FillRedDD.SetAttrs("Brush#80008000");
			FormulaData B1;
			// Smooths the bar midpoint (open+close)/2 with two-pole Butterworth filters. B1 to B21
			// step lengths by 4 from 4 to 84, and B22 to B34 step by 12 from 96 to 240.
			B1= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4);
			B1.Name="B1";
			FormulaData B2;
			B2= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
			B2.Name="B2";
			FormulaData B3;
			B3= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
			B3.Name="B3";
			FormulaData B4;
			B4= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16);
			B4.Name="B4";
			FormulaData B5;
			B5= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
			B5.Name="B5";
			FormulaData B6;
			B6= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
			B6.Name="B6";
			FormulaData B7;
			B7= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28);
			B7.Name="B7";
			FormulaData B8;
			B8= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32);
			B8.Name="B8";
			FormulaData B9;
			B9= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
			B9.Name="B9";
			FormulaData B10;
			B10= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
			B10.Name="B10";
			FormulaData B11;
			B11= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44);
			B11.Name="B11";
			FormulaData B12;
			B12= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
			B12.Name="B12";
			FormulaData B13;
			B13= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52);
			B13.Name="B13";
			FormulaData B14;
			B14= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56);
			B14.Name="B14";
			FormulaData B15;
			B15= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
			B15.Name="B15";
			FormulaData B16;
			B16= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64);
			B16.Name="B16";
			FormulaData B17;
			B17= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68);
			B17.Name="B17";
			FormulaData B18;
			B18= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);
			B18.Name="B18";
			FormulaData B19;
			B19= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76);
			B19.Name="B19";
			FormulaData B20;
			B20= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
			B20.Name="B20";
			FormulaData B21;
			B21= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,84);
			B21.Name="B21";
			FormulaData B22;
			B22= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,96);
			B22.Name="B22";
			FormulaData B23;
			B23= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,108);
			B23.Name="B23";
			FormulaData B24;
			B24= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);
			B24.Name="B24";
			FormulaData B25;
			B25= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,132);
			B25.Name="B25";
			FormulaData B26;
			B26= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,144);
			B26.Name="B26";
			FormulaData B27;
			B27= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,156);
			B27.Name="B27";
			FormulaData B28;
			B28= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,168);
			B28.Name="B28";
			FormulaData B29;
			B29= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180);
			B29.Name="B29";
			FormulaData B30;
			B30= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,192);
			B30.Name="B30";
			FormulaData B31;
			B31= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,204);
			B31.Name="B31";
			FormulaData B32;
			B32= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,216);
			B32.Name="B32";
			FormulaData B33;
			B33= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,228);
			B33.Name="B33";
			FormulaData B34;
			B34= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240);
			B34.Name="B34";
			FormulaData A1;
			// Each vote is 1 when the faster filter is strictly above the slower one, else 0, so
			// equal values vote 0. Given the length table, every pair compares length p with 3p,
			// for p from 4 to 80. A1 compares 4 with 12, A8 compares 32 with 96 and A20 compares
			// 80 with 240.
			A1= IF((B1-B3)>0,1,0);
			A1.Name="A1";
			FormulaData A2;
			A2= IF((B2-B6)>0,1,0);
			A2.Name="A2";
			FormulaData A3;
			A3= IF((B3-B9)>0,1,0);
			A3.Name="A3";
			FormulaData A4;
			A4= IF((B4-B12)>0,1,0);
			A4.Name="A4";
			FormulaData A5;
			A5= IF(((B5-B15))>0,1,0);
			A5.Name="A5";
			FormulaData A6;
			A6= IF((B6-B18)>0,1,0);
			A6.Name="A6";
			FormulaData A7;
			A7= IF((B7-B21)>0,1,0);
			A7.Name="A7";
			FormulaData A8;
			A8= IF((B8-B22)>0,1,0);
			A8.Name="A8";
			FormulaData A9;
			A9= IF((B9-B23)>0,1,0);
			A9.Name="A9";
			FormulaData A10;
			A10= IF((B10-B24)>0,1,0);
			A10.Name="A10";
			FormulaData A11;
			A11= IF((B11-B25)>0,1,0);
			A11.Name="A11";
			FormulaData A12;
			A12= IF((B12-B26)>0,1,0);
			A12.Name="A12";
			FormulaData A13;
			A13= IF((B13-B27)>0,1,0);
			A13.Name="A13";
			FormulaData A14;
			A14= IF((B14-B28)>0,1,0);
			A14.Name="A14";
			FormulaData A15;
			A15= IF((B15-B29)>0,1,0);
			A15.Name="A15";
			FormulaData A16;
			A16= IF((B16-B30)>0,1,0);
			A16.Name="A16";
			FormulaData A17;
			A17= IF((B17-B31)>0,1,0);
			A17.Name="A17";
			FormulaData A18;
			A18= IF((B18-B32)>0,1,0);
			A18.Name="A18";
			FormulaData A19;
			A19= IF((B19-B33)>0,1,0);
			A19.Name="A19";
			FormulaData A20;
			A20= IF((B20-B34)>0,1,0);
			A20.Name="A20";
			FormulaData Total;
			// Counts the votes that are 1, so it ranges from 0 to 20. Thirteen filters above their
			// slower partners give 13.
			Total= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData Closeup;
			// A close equal to the previous close counts as up. Closeup and CloseDn therefore
			// never hold on the same bar.
			Closeup= CLOSE >= REF(CLOSE,1);
			Closeup.Name="Closeup";
			FormulaData CloseDn;
			CloseDn= CLOSE < REF(CLOSE,1);
			CloseDn.Name="CloseDn";
			FormulaData AA1;
			// DALDARA selects one rule for AA1 to AA4. A value of 1 compares Total with the previous
			// bar. Values 2 to 21 use vote A(DALDARA-1), with 0 meaning red and 1 meaning blue. Any
			// other value leaves these four series NaN, so they colour nothing.
			AA1= IF((DALDARA==1)&Total<REF(Total,1)&Closeup,STOCK,IF((DALDARA==2)&(A1==0)&Closeup,STOCK,IF((DALDARA==3)&(A2==0)&Closeup,STOCK,IF((DALDARA==4)&(A3==0)&Closeup,STOCK,IF((DALDARA==5)&(A4==0)&Closeup,STOCK,IF((DALDARA==6)&(A5==0)&Closeup,STOCK,IF((DALDARA==7)&(A6==0)&Closeup,STOCK,IF((DALDARA==8)&(A7==0)&Closeup,STOCK,IF((DALDARA==9)&(A8==0)&Closeup,STOCK,IF((DALDARA==10)&(A9==0)&Closeup,STOCK,IF((DALDARA==11)&(A10==0)&Closeup,STOCK,IF((DALDARA==12)&(A11==0)&Closeup,STOCK,IF((DALDARA==13)&(A12==0)&Closeup,STOCK,IF((DALDARA==14)&(A13==0)&Closeup,STOCK,IF((DALDARA==15)&(A14==0)&Closeup,STOCK,IF((DALDARA==16)&(A15==0)&Closeup,STOCK,IF((DALDARA==17)&(A16==0)&Closeup,STOCK,IF((DALDARA==18)&(A17==0)&Closeup,STOCK,IF((DALDARA==19)&(A18==0)&Closeup,STOCK,IF((DALDARA==20)&(A19==0)&Closeup,STOCK,IF((DALDARA==21)&(A20==0)&Closeup,STOCK,Single.NaN)))))))))))))))))))));
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2;
			// AA1 and AA3 take up closes and AA2 and AA4 take down closes. The red series need
			// vote 0 and the blue series need vote 1, so at most one of the four holds the bar on
			// any bar. For example, DALDARA 5 reads A4, the 16 against 48 filter vote. With A4 at
			// 1 and a down close, only AA4 holds STOCK.
			AA2= IF((DALDARA==1)&Total<REF(Total,1)&CloseDn,STOCK,IF((DALDARA==2)&(A1==0)&CloseDn,STOCK,IF((DALDARA==3)&(A2==0)&CloseDn,STOCK,IF((DALDARA==4)&(A3==0)&CloseDn,STOCK,IF((DALDARA==5)&(A4==0)&CloseDn,STOCK,IF((DALDARA==6)&(A5==0)&CloseDn,STOCK,IF((DALDARA==7)&(A6==0)&CloseDn,STOCK,IF((DALDARA==8)&(A7==0)&CloseDn,STOCK,IF((DALDARA==9)&(A8==0)&CloseDn,STOCK,IF((DALDARA==10)&(A9==0)&CloseDn,STOCK,IF((DALDARA==11)&(A10==0)&CloseDn,STOCK,IF((DALDARA==12)&(A11==0)&CloseDn,STOCK,IF((DALDARA==13)&(A12==0)&CloseDn,STOCK,IF((DALDARA==14)&(A13==0)&CloseDn,STOCK,IF((DALDARA==15)&(A14==0)&CloseDn,STOCK,IF((DALDARA==16)&(A15==0)&CloseDn,STOCK,IF((DALDARA==17)&(A16==0)&CloseDn,STOCK,IF((DALDARA==18)&(A17==0)&CloseDn,STOCK,IF((DALDARA==19)&(A18==0)&CloseDn,STOCK,IF((DALDARA==20)&(A19==0)&CloseDn,STOCK,IF((DALDARA==21)&(A20==0)&CloseDn,STOCK,Single.NaN)))))))))))))))))))));
			AA2.Name="AA2";
			// Up-close series use a white brush and down-close series use the solid colour, so the
			// brush separates rising from falling bars within one colour.
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3;
			// Under DALDARA 1, a Total equal to the previous bar counts as blue, because the test is
			// >= here and < in AA1/AA2.
			AA3= IF((DALDARA==1)&Total>=REF(Total,1)&Closeup,STOCK,IF((DALDARA==2)&(A1==1)&Closeup,STOCK,IF((DALDARA==3)&(A2==1)&Closeup,STOCK,IF((DALDARA==4)&(A3==1)&Closeup,STOCK,IF((DALDARA==5)&(A4==1)&Closeup,STOCK,IF((DALDARA==6)&(A5==1)&Closeup,STOCK,IF((DALDARA==7)&(A6==1)&Closeup,STOCK,IF((DALDARA==8)&(A7==1)&Closeup,STOCK,IF((DALDARA==9)&(A8==1)&Closeup,STOCK,IF((DALDARA==10)&(A9==1)&Closeup,STOCK,IF((DALDARA==11)&(A10==1)&Closeup,STOCK,IF((DALDARA==12)&(A11==1)&Closeup,STOCK,IF((DALDARA==13)&(A12==1)&Closeup,STOCK,IF((DALDARA==14)&(A13==1)&Closeup,STOCK,IF((DALDARA==15)&(A14==1)&Closeup,STOCK,IF((DALDARA==16)&(A15==1)&Closeup,STOCK,IF((DALDARA==17)&(A16==1)&Closeup,STOCK,IF((DALDARA==18)&(A17==1)&Closeup,STOCK,IF((DALDARA==19)&(A18==1)&Closeup,STOCK,IF((DALDARA==20)&(A19==1)&Closeup,STOCK,IF((DALDARA==21)&(A20==1)&Closeup,STOCK,Single.NaN)))))))))))))))))))));
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4;
			AA4= IF((DALDARA==1)&Total>=REF(Total,1)&CloseDn,STOCK,IF((DALDARA==2)&(A1==1)&CloseDn,STOCK,IF((DALDARA==3)&(A2==1)&CloseDn,STOCK,IF((DALDARA==4)&(A3==1)&CloseDn,STOCK,IF((DALDARA==5)&(A4==1)&CloseDn,STOCK,IF((DALDARA==6)&(A5==1)&CloseDn,STOCK, IF((DALDARA==7)&(A6==1)&CloseDn,STOCK,IF((DALDARA==8)&(A7==1)&CloseDn,STOCK,IF((DALDARA==9)&(A8==1)&CloseDn,STOCK,IF((DALDARA==10)&(A9==1)&CloseDn,STOCK,IF((DALDARA==11)&(A10==1)&CloseDn,STOCK,IF((DALDARA==12)&(A11==1)&CloseDn,STOCK,IF((DALDARA==13)&(A12==1)&CloseDn,STOCK,IF((DALDARA==14)&(A13==1)&CloseDn,STOCK,IF((DALDARA==15)&(A14==1)&CloseDn,STOCK,IF((DALDARA==16)&(A15==1)&CloseDn,STOCK,IF((DALDARA==17)&(A16==1)&CloseDn,STOCK,IF((DALDARA==18)&(A17==1)&CloseDn,STOCK,IF((DALDARA==19)&(A18==1)&CloseDn,STOCK,IF((DALDARA==20)&(A19==1)&CloseDn,STOCK,IF((DALDARA==21)&(A20==1)&CloseDn,STOCK,Single.NaN)))))))))))))))))))));
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA5;
			// DALDARA 22 colours by the close against the DD/DD1 pair: red below PLmn, blue at or
			// above PLmx, gold between (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
			AA5= IF((DALDARA==22)&(CLOSE<PLmn)&Closeup,STOCK,Single.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6;
			AA6= IF((DALDARA==22)&(CLOSE<PLmn)&CloseDn,STOCK,Single.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7;
			AA7= IF((DALDARA==22)&(CLOSE>=PLmx)&Closeup,STOCK, Single.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8;
			AA8= IF((DALDARA==22)&(CLOSE>=PLmx)&CloseDn,STOCK, Single.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9;
			// Gold takes the band from PLmn up to but not including PLmx. When DD equals DD1 the
			// band is empty, so every close falls into red or blue.
			AA9= IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&Closeup,STOCK, Single.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10;
			AA10= IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&CloseDn,STOCK, Single.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData AA11;
			// DALDARA 23 applies the same three-way split against the Tenkan/Kijun pair. A close
			// exactly on MnTK, below MxTK, is gold.
			AA11= IF((DALDARA==23)&(CLOSE<MnTK)&Closeup,STOCK, Single.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12;
			AA12= IF((DALDARA==23)&(CLOSE<MnTK)&CloseDn,STOCK, Single.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13;
			AA13= IF((DALDARA==23)&(CLOSE>=MxTK)&Closeup,STOCK, Single.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14;
			AA14= IF((DALDARA==23)&(CLOSE>=MxTK)&CloseDn,STOCK, Single.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15;
			// Same split as AA9 and AA10, but with MnTK and MxTK. If Tenkan equals Kijun there is
			// no gold band.
			AA15= IF((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&Closeup,STOCK, Single.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16;
			AA16= IF((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&CloseDn,STOCK, Single.NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value text of every colouring series, as is done for the lines and bands
			// above.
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
			
            // The order here is the order the series are returned in. The filters, votes, Total,
            // MID, A and TR are built only to feed others and are not in this list.
            return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FillGreenAll,FillSandyAll,FillNavyAll,FillRedAll,FillTurquoiseAll,FillVioletAll,DD,DD1,WD,FillGreenDD,FillRedDD,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16 }, "");
        }
        #endregion
        #region long_name
        /// <summary>
        /// Display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        #endregion

        #region Description
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
