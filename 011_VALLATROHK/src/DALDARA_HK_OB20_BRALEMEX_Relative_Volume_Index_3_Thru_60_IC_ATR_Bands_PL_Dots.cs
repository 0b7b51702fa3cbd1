/*
 * Builds a chart overlay from price and volume series: ATR bands around a smoothed typical-price
 * line, midpoint lines with shaded regions between them, a short typical-price ribbon, and bar
 * markers picked by the DALDARA setting. Run stores the provider, then derives each series from
 * earlier ones in one top-down pass, and returns the plotted series in a single package. Twenty
 * volume-weighted trend windows each give a 0 or 1 flag, and these flags are summed into a count.
 * Settings 1 to 21 colour bars from those flags or that count. Settings 22 and 23 colour bars by
 * where the close sits against the ribbon or against the Tenkan and Kijun lines.
 */
using System;

using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Seven parameters are registered in the constructor. Run reads BBN, TENKANPERIOD,
	/// KIJUNPERIOD, CHIKOU_PLT and DALDARA.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
        /// <summary>
        /// Averaging length of MID. Its AddParam call carries 60 between the bounds 10 and 100.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for Tenkan's highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: the Kijun window, the shift of both Senkou lines, half the SenkouB
        /// window, and the Chikou offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero leaves Chikou as a NaN series. Any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Picks the marker rule: 1 uses the change in Total, 2 to 21 use one window flag, 22 uses
        /// the DD ribbon and 23 uses Tenkan and Kijun. Every test is exact equality, so 0, values
        /// above 23 and non-integers such as 2.5 leave every marker NaN.
        /// </summary>
        public double DALDARA;

		public DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_3_Thru_60_IC_ATR_Bands_PL_Dots():base()
		{
            // In every call, the second value lies between the third and fourth.
            AddParam(@"BBN",@"60", @"10", @"100", @"", FormulaParamType.Double);
            AddParam(@"P1",@"1", @".8", @"3", @"", FormulaParamType.Double);
            AddParam(@"P2",@"2", @"1.8", @"4", @"", FormulaParamType.Double);
            AddParam(@"TenkanPeriod",@"9", @"0", @"100", @"", FormulaParamType.Double);
            AddParam(@"KijunPeriod",@"26", @"0", @"100", @"", FormulaParamType.Double);
            AddParam(@"Chikou_Plt",@"0", @"0", @"1", @"", FormulaParamType.Double);
            AddParam(@"DALDARA",@"2", @"0", @"23", @"", FormulaParamType.Double);

        }


        public override FormulaPackage Run(IDataProvider DP)
        {
           // The provider is stored before any of H, L, C, V or CLOSE is read below.
           DataProvider = DP;


		// The typical price is averaged over BBN bars and then taken from the previous bar, so the
		// current bar never moves it. For example, H 12, L 8 and C 10 give a typical price of 10.
		FormulaData MID=REF(MA((H+L+C)/3,BBN), 1);
		MID.Name="MID";
		MID.SetAttrs(@"Width3,ColorBlue");
		// Base always smooths over 60 bars, whatever BBN is.
		FormulaData Base=MA(MID, 60);
		Base.Name="Base";
		FormulaData A=1*ATR(10);
		A.Name="A";
		// TR is the band width unit: the 60-bar average of a 10-bar ATR.
		FormulaData TR=MA(A, 60);
		TR.Name="TR";
		// Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 is
		// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror these below
		// 100.
		FormulaData UB4=Base+6.85*TR;
		UB4.Name="UB4";
		UB4.SetAttrs(@"width2,colorGray");
		this.SETTEXTVISIBLE(UB4,false);
		FormulaData UB3=Base+4.25*TR;
		UB3.Name="UB3";
		UB3.SetAttrs(@"width2,ColorOrange");
		this.SETTEXTVISIBLE(UB3,false);
		FormulaData UB2=Base+2.618*TR;
		UB2.Name="UB2";
		UB2.SetAttrs(@"width2,ColorGray");
		this.SETTEXTVISIBLE(UB2,false);
		FormulaData UB1=Base+1.618*TR;
		UB1.Name="UB1";
		UB1.SetAttrs(@"width2,ColorOrange");
		this.SETTEXTVISIBLE(UB1,false);
		FormulaData Cen=Base.Clone();
		Cen.Name="Cen";
		Cen.SetAttrs(@"Width3,ColorBlue");
		this.SETTEXTVISIBLE(Cen,false);
		FormulaData LB1=Base-1.618*TR;
		LB1.Name="LB1";
		LB1.SetAttrs(@"width2,ColorOrange");
		this.SETTEXTVISIBLE(LB1,false);
		FormulaData LB2=Base-2.618*TR;
		LB2.Name="LB2";
		LB2.SetAttrs(@"width2,ColorGray");
		this.SETTEXTVISIBLE(LB2,false);
		FormulaData LB3=Base-4.25*TR;
		LB3.Name="LB3";
		LB3.SetAttrs(@"width2,ColorOrange");
		this.SETTEXTVISIBLE(LB3,false);
		FormulaData LB4=Base-6.85*TR;
		LB4.Name="LB4";
		LB4.SetAttrs(@"width2,ColorGray");
		this.SETTEXTVISIBLE(LB4,false);
		// Midpoint of the window's range. A highest high of 110 and a lowest low of 100 give 105.
		FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
		Tenkan.Name="Tenkan";
		Tenkan.SetAttrs(@"ColorCyan");
		FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
		Kijun.Name="Kijun";
		Kijun.SetAttrs(@"ColorMagenta");
		// CHIKOU_PLT is compared as a plain double, so one branch is chosen for the whole series.
		// The offset is negated, the opposite direction to every other REF in this method.
		FormulaData Chikou=IF(CHIKOU_PLT==0, new FormulaData(double.NaN),REF(C,-KIJUNPERIOD));
		Chikou.Name="Chikou";
		Chikou.SetAttrs(@"ColorBlack");
		FormulaData MnTK=MIN(Tenkan, Kijun);
		MnTK.Name="MnTK";
		FormulaData MxTK=MAX(Tenkan, Kijun);
		MxTK.Name="MxTK";
		(Tenkan >= Kijun).Name="BLTK";
		(Tenkan < Kijun).Name="BRTK";
		// The Tenkan and Kijun average is shifted by KIJUNPERIOD bars, in the same direction as
		// REF(C, 1) reaching the previous bar.
		FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
		SenkouA.Name="SenkouA";
		SenkouA.SetAttrs(@"colorBlue");
		// With the default KIJUNPERIOD of 26, the range window is 52 bars and the shift is 26.
		FormulaData SenkouB=REF((HHV(H,2 * KIJUNPERIOD) + LLV(L,2 * KIJUNPERIOD))/2, KIJUNPERIOD);
		SenkouB.Name="SenkouB";
		SenkouB.SetAttrs(@"Colorred");
		FormulaData MnSAB=MIN(SenkouA, SenkouB);
		MnSAB.Name="MnSAB";
		FormulaData MxSAB=MAX(SenkouA, SenkouB);
		MxSAB.Name="MxSAB";
		(SenkouA >= SenkouB).Name="BLSAB";
		(SenkouA < SenkouB).Name="BRSAB";
		// Shades only where the lower of Tenkan and Kijun is above the higher Senkou line, meaning
		// both lines are above the cloud.
		FormulaData KILL=FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
		KILL.SetAttrs(@"Brush#307FFF00");
		// Shades only where both Tenkan and Kijun are below the lower Senkou line.
		FormulaData STEEP=FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
		STEEP.SetAttrs(@"Brush#30F4A460");
		// The two fills split the cloud by which Senkou line is on top. Where the lines are equal,
		// neither fill applies.
		FormulaData LEFTBO=FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
		LEFTBO.SetAttrs(@"Brush#300000FF");
		FormulaData RIGHTBO=FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
		RIGHTBO.SetAttrs(@"Brush#30FF0000");
		// Same split for the Tenkan and Kijun pair. Equal values get no shading.
		FormulaData COLDUC=FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
		COLDUC.SetAttrs(@"Brush#3500FFFF");
		FormulaData WARMDUC=FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
		WARMDUC.SetAttrs(@"Brush#30FF00FF");
		this.SETTEXTVISIBLE(Tenkan,false);
		this.SETTEXTVISIBLE(Kijun,false);
		this.SETTEXTVISIBLE(Chikou,false);
		this.SETTEXTVISIBLE(SenkouA,false);
		this.SETTEXTVISIBLE(SenkouB,false);
		// A three-bar typical-price average from the previous bar. DD1 is the same value one bar
		// further back, so comparing DD with DD1 shows its direction.
		FormulaData DD=REF(MA((H+L+C)/3, 3), 1);
		DD.Name="DD";
		DD.SetAttrs(@"Width2,ColorDarkGreen");
		FormulaData DD1=REF(DD, 1);
		DD1.Name="DD1";
		DD1.SetAttrs(@"Width2,ColorDarkGreen");
		FormulaData WD=REF(MA((H+L+C)/3, 15), 1);
		WD.Name="WD";
		WD.SetAttrs(@"Width3,ColorRed");
		// The upper and lower edges of the DD pair. These bound the middle zone for setting 22.
		FormulaData PLmx=MAX(DD, DD1);
		PLmx.Name="PLmx";
		FormulaData PLmn=MIN(DD, DD1);
		PLmn.Name="PLmn";
		this.SETTEXTVISIBLE(DD,false);
		this.SETTEXTVISIBLE(DD1,false);
		this.SETTEXTVISIBLE(WD,false);
		// Rising DD gets one shade and falling DD the other. A flat DD gets neither.
		FormulaData KILL2=FILLRGN(DD > DD1, DD, DD1);
		KILL2.SetAttrs(@"Brush#5000FF00");
		FormulaData STEEP2=FILLRGN(DD < DD1, DD, DD1);
		STEEP2.SetAttrs(@"Brush#80008000");
		// For window n = 3, 6, …, 60: the sign is +1 when the close beats the close n bars back
		// and -1 otherwise, including ties. That sign times volume over its n-bar average is then
		// averaged over n bars. A single term with a higher close and volume 150 against an
		// average of 100 is 1.5.
		FormulaData B1=MA(IF((C>REF(C, 3)),1, -1)*(V/MA(V, 3)), 3);
		B1.Name="B1";
		FormulaData B2=MA(IF((C>REF(C, 6)),1, -1)*(V/MA(V, 6)), 6);
		B2.Name="B2";
		FormulaData B3=MA(IF((C>REF(C, 9)),1, -1)*(V/MA(V, 9)), 9);
		B3.Name="B3";
		FormulaData B4=MA(IF((C>REF(C, 12)),1, -1)*(V/MA(V, 12)), 12);
		B4.Name="B4";
		FormulaData B5=MA(IF((C>REF(C, 15)),1, -1)*(V/MA(V, 15)), 15);
		B5.Name="B5";
		FormulaData B6=MA(IF((C>REF(C, 18)),1, -1)*(V/MA(V, 18)), 18);
		B6.Name="B6";
		FormulaData B7=MA(IF((C>REF(C, 21)),1, -1)*(V/MA(V, 21)), 21);
		B7.Name="B7";
		FormulaData B8=MA(IF((C>REF(C, 24)),1, -1)*(V/MA(V, 24)), 24);
		B8.Name="B8";
		FormulaData B9=MA(IF((C>REF(C, 27)),1, -1)*(V/MA(V, 27)), 27);
		B9.Name="B9";
		FormulaData B10=MA(IF((C>REF(C, 30)),1, -1)*(V/MA(V, 30)), 30);
		B10.Name="B10";
		FormulaData B11=MA(IF((C>REF(C, 33)),1, -1)*(V/MA(V, 33)), 33);
		B11.Name="B11";
		FormulaData B12=MA(IF((C>REF(C, 36)),1, -1)*(V/MA(V, 36)), 36);
		B12.Name="B12";
		FormulaData B13=MA(IF((C>REF(C, 39)),1, -1)*(V/MA(V, 39)), 39);
		B13.Name="B13";
		FormulaData B14=MA(IF((C>REF(C, 42)),1, -1)*(V/MA(V, 42)), 42);
		B14.Name="B14";
		FormulaData B15=MA(IF((C>REF(C, 45)),1, -1)*(V/MA(V, 45)), 45);
		B15.Name="B15";
		FormulaData B16=MA(IF((C>REF(C, 48)),1, -1)*(V/MA(V, 48)), 48);
		B16.Name="B16";
		FormulaData B17=MA(IF((C>REF(C, 51)),1, -1)*(V/MA(V, 51)), 51);
		B17.Name="B17";
		FormulaData B18=MA(IF((C>REF(C, 54)),1, -1)*(V/MA(V, 54)), 54);
		B18.Name="B18";
		FormulaData B19=MA(IF((C>REF(C, 57)),1, -1)*(V/MA(V, 57)), 57);
		B19.Name="B19";
		FormulaData B20=MA(IF((C>REF(C, 60)),1, -1)*(V/MA(V, 60)), 60);
		B20.Name="B20";
		// A zero B counts as 1, so each flag is 1 when its window is not negative.
		FormulaData A1=IF((B1>=0),1,0);
		A1.Name="A1";
		FormulaData A2=IF((B2>=0),1,0);
		A2.Name="A2";
		FormulaData A3=IF((B3>=0),1,0);
		A3.Name="A3";
		FormulaData A4=IF((B4>=0),1,0);
		A4.Name="A4";
		FormulaData A5=IF((B5>=0),1,0);
		A5.Name="A5";
		FormulaData A6=IF((B6>=0),1,0);
		A6.Name="A6";
		FormulaData A7=IF((B7>=0),1,0);
		A7.Name="A7";
		FormulaData A8=IF((B8>=0),1,0);
		A8.Name="A8";
		FormulaData A9=IF((B9>=0),1,0);
		A9.Name="A9";
		FormulaData A10=IF((B10>=0),1,0);
		A10.Name="A10";
		FormulaData A11=IF((B11>=0),1,0);
		A11.Name="A11";
		FormulaData A12=IF((B12>=0),1,0);
		A12.Name="A12";
		FormulaData A13=IF((B13>=0),1,0);
		A13.Name="A13";
		FormulaData A14=IF((B14>=0),1,0);
		A14.Name="A14";
		FormulaData A15=IF((B15>=0),1,0);
		A15.Name="A15";
		FormulaData A16=IF((B16>=0),1,0);
		A16.Name="A16";
		FormulaData A17=IF((B17>=0),1,0);
		A17.Name="A17";
		FormulaData A18=IF((B18>=0),1,0);
		A18.Name="A18";
		FormulaData A19=IF((B19>=0),1,0);
		A19.Name="A19";
		FormulaData A20=IF((B20>=0),1,0);
		A20.Name="A20";
		// Counts the non-negative windows, from 0 to 20.
		FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
		Total.Name="Total";
		Total.SetAttrs(@"Width3,ColorBlack");
		FormulaData TotalA=MA(Total, 5);
		TotalA.Name="TotalA";
		TotalA.SetAttrs(@"Width3,ColorRed");
		// An unchanged close counts as up and CloseDn is strict, so each pair of markers splits
		// the bars between them.
		FormulaData Closeup=CLOSE>=REF(CLOSE, 1);
		Closeup.Name="Closeup";
		FormulaData CloseDn=CLOSE<REF(CLOSE, 1);
		CloseDn.Name="CloseDn";
		// Setting d from 2 to 21 reads flag A(d−1), whose window is 3(d−1) bars. For example,
		// DALDARA 5 reads A4, which comes from B4's 12-bar window. Only the branch whose setting
		// equals DALDARA can match, so the nesting order does not affect the result.
		FormulaData AA1=IF((DALDARA==1)&(Total<REF(Total, 1))&Closeup,STOCK,IF((DALDARA==2)&(A1==0)&Closeup,STOCK,IF((DALDARA==3)&(A2==0)&Closeup,STOCK,IF((DALDARA==4)&(A3==0)&Closeup,STOCK,IF((DALDARA==5)&(A4==0)&Closeup,STOCK,IF((DALDARA==6)&(A5==0)&Closeup,STOCK,IF((DALDARA==7)&(A6==0)&Closeup,STOCK,IF((DALDARA==8)&(A7==0)&Closeup,STOCK,IF((DALDARA==9)&(A8==0)&Closeup,STOCK,IF((DALDARA==10)&(A9==0)&Closeup,STOCK,IF((DALDARA==11)&(A10==0)&Closeup,STOCK,IF((DALDARA==12)&(A11==0)&Closeup,STOCK,IF((DALDARA==13)&(A12==0)&Closeup,STOCK,IF((DALDARA==14)&(A13==0)&Closeup,STOCK,IF((DALDARA==15)&(A14==0)&Closeup,STOCK,IF((DALDARA==16)&(A15==0)&Closeup,STOCK,IF((DALDARA==17)&(A16==0)&Closeup,STOCK,IF((DALDARA==18)&(A17==0)&Closeup,STOCK,IF((DALDARA==19)&(A18==0)&Closeup,STOCK,IF((DALDARA==20)&(A19==0)&Closeup,STOCK,IF((DALDARA==21)&(A20==0)&Closeup,STOCK,new FormulaData(Single.NaN))))))))))))))))))))));
		AA1.Name="AA1";
		AA1.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		// Same test as AA1 on down closes, with the same dark red colour and a dark red brush in
		// place of white.
		FormulaData AA2=IF((DALDARA==1)&(Total<REF(Total, 1))&CloseDn,STOCK,IF((DALDARA==2)&(A1==0)&CloseDn,STOCK,IF((DALDARA==3)&(A2==0)&CloseDn,STOCK,IF((DALDARA==4)&(A3==0)&CloseDn,STOCK,IF((DALDARA==5)&(A4==0)&CloseDn,STOCK,IF((DALDARA==6)&(A5==0)&CloseDn,STOCK,IF((DALDARA==7)&(A6==0)&CloseDn,STOCK,IF((DALDARA==8)&(A7==0)&CloseDn,STOCK,IF((DALDARA==9)&(A8==0)&CloseDn,STOCK,IF((DALDARA==10)&(A9==0)&CloseDn,STOCK,IF((DALDARA==11)&(A10==0)&CloseDn,STOCK,IF((DALDARA==12)&(A11==0)&CloseDn,STOCK,IF((DALDARA==13)&(A12==0)&CloseDn,STOCK,IF((DALDARA==14)&(A13==0)&CloseDn,STOCK,IF((DALDARA==15)&(A14==0)&CloseDn,STOCK,IF((DALDARA==16)&(A15==0)&CloseDn,STOCK,IF((DALDARA==17)&(A16==0)&CloseDn,STOCK,IF((DALDARA==18)&(A17==0)&CloseDn,STOCK,IF((DALDARA==19)&(A18==0)&CloseDn,STOCK,IF((DALDARA==20)&(A19==0)&CloseDn,STOCK,IF((DALDARA==21)&(A20==0)&CloseDn,STOCK,new FormulaData(Single.NaN))))))))))))))))))))));
		AA2.Name="AA2";
		AA2.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// These conditions complement those of AA1 and AA2: flag 1 against flag 0, or Total not
		// falling against falling. So under settings 1 to 21 a bar with numeric inputs meets
		// exactly one of AA1 to AA4.
		FormulaData AA3=IF((DALDARA==1)&(Total>=REF(Total, 1))&Closeup,STOCK,IF((DALDARA==2)&(A1==1)&Closeup,STOCK,IF((DALDARA==3)&(A2==1)&Closeup,STOCK,IF((DALDARA==4)&(A3==1)&Closeup,STOCK,IF((DALDARA==5)&(A4==1)&Closeup,STOCK,IF((DALDARA==6)&(A5==1)&Closeup,STOCK,IF((DALDARA==7)&(A6==1)&Closeup,STOCK,IF((DALDARA==8)&(A7==1)&Closeup,STOCK,IF((DALDARA==9)&(A8==1)&Closeup,STOCK,IF((DALDARA==10)&(A9==1)&Closeup,STOCK,IF((DALDARA==11)&(A10==1)&Closeup,STOCK,IF((DALDARA==12)&(A11==1)&Closeup,STOCK,IF((DALDARA==13)&(A12==1)&Closeup,STOCK,IF((DALDARA==14)&(A13==1)&Closeup,STOCK,IF((DALDARA==15)&(A14==1)&Closeup,STOCK,IF((DALDARA==16)&(A15==1)&Closeup,STOCK,IF((DALDARA==17)&(A16==1)&Closeup,STOCK,IF((DALDARA==18)&(A17==1)&Closeup,STOCK,IF((DALDARA==19)&(A18==1)&Closeup,STOCK,IF((DALDARA==20)&(A19==1)&Closeup,STOCK,IF((DALDARA==21)&(A20==1)&Closeup,STOCK,new FormulaData(Single.NaN))))))))))))))))))))));
		AA3.Name="AA3";
		AA3.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA4=IF((DALDARA==1)&(Total>=REF(Total, 1))&CloseDn,STOCK,IF((DALDARA==2)&(A1==1)&CloseDn,STOCK,IF((DALDARA==3)&(A2==1)&CloseDn,STOCK,IF((DALDARA==4)&(A3==1)&CloseDn,STOCK,IF((DALDARA==5)&(A4==1)&CloseDn,STOCK,IF((DALDARA==6)&(A5==1)&CloseDn,STOCK,IF((DALDARA==7)&(A6==1)&CloseDn,STOCK,IF((DALDARA==8)&(A7==1)&CloseDn,STOCK,IF((DALDARA==9)&(A8==1)&CloseDn,STOCK,IF((DALDARA==10)&(A9==1)&CloseDn,STOCK,IF((DALDARA==11)&(A10==1)&CloseDn,STOCK,IF((DALDARA==12)&(A11==1)&CloseDn,STOCK,IF((DALDARA==13)&(A12==1)&CloseDn,STOCK,IF((DALDARA==14)&(A13==1)&CloseDn,STOCK,IF((DALDARA==15)&(A14==1)&CloseDn,STOCK,IF((DALDARA==16)&(A15==1)&CloseDn,STOCK,IF((DALDARA==17)&(A16==1)&CloseDn,STOCK,IF((DALDARA==18)&(A17==1)&CloseDn,STOCK,IF((DALDARA==19)&(A18==1)&CloseDn,STOCK,IF((DALDARA==20)&(A19==1)&CloseDn,STOCK,IF((DALDARA==21)&(A20==1)&CloseDn,STOCK,new FormulaData(Single.NaN))))))))))))))))))))));
		AA4.Name="AA4";
		AA4.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// Setting 22 compares the close with the band between DD and the bar before it. The lower
		// test is strict and the upper test is inclusive. A close exactly on PLmn, below PLmx, is
		// gold.
		FormulaData AA5=IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,new FormulaData(Single.NaN));
		AA5.Name="AA5";
		AA5.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// C# binds == and < tighter than &, so each term is its own comparison without extra
		// parentheses.
		FormulaData AA6=IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,new FormulaData(Single.NaN));
		AA6.Name="AA6";
		AA6.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA7=IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,new FormulaData(Single.NaN));
		AA7.Name="AA7";
		AA7.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA8=IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,new FormulaData(Single.NaN));
		AA8.Name="AA8";
		AA8.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// When DD equals DD1, PLmn equals PLmx and this zone is empty. The close then falls in the
		// red or the blue zone.
		FormulaData AA9=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,new FormulaData(Single.NaN));
		AA9.Name="AA9";
		AA9.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA10=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,new FormulaData(Single.NaN));
		AA10.Name="AA10";
		AA10.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Setting 23 applies the same three-zone rule with the Tenkan and Kijun lines as the band.
		// A close exactly on MnTK, below MxTK, is gold.
		FormulaData AA11=IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,new FormulaData(Single.NaN));
		AA11.Name="AA11";
		AA11.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData AA12=IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,new FormulaData(Single.NaN));
		AA12.Name="AA12";
		AA12.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA13=IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,new FormulaData(Single.NaN));
		AA13.Name="AA13";
		AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA14=IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,new FormulaData(Single.NaN));
		AA14.Name="AA14";
		AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// When Tenkan equals Kijun this zone is empty, in the same way as for setting 22.
		FormulaData AA15=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,new FormulaData(Single.NaN));
		AA15.Name="AA15";
		AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA16=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,new FormulaData(Single.NaN));
		AA16.Name="AA16";
		AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
		this.SETTEXTVISIBLE(AA1,false);
		this.SETTEXTVISIBLE(AA2,false);
		this.SETTEXTVISIBLE(AA3,false);
		this.SETTEXTVISIBLE(AA4,false);
		this.SETTEXTVISIBLE(AA5,false);
		this.SETTEXTVISIBLE(AA6,false);
		this.SETTEXTVISIBLE(AA7,false);
		this.SETTEXTVISIBLE(AA8,false);
		this.SETTEXTVISIBLE(AA9,false);
		this.SETTEXTVISIBLE(AA10,false);
		this.SETTEXTVISIBLE(AA11,false);
		this.SETTEXTVISIBLE(AA12,false);
		this.SETTEXTVISIBLE(AA13,false);
		this.SETTEXTVISIBLE(AA14,false);
		this.SETTEXTVISIBLE(AA15,false);
		this.SETTEXTVISIBLE(AA16,false);


          // Only the listed series are returned. MID, Base, TR, the B and A series and Total feed
          // them without being plotted themselves.
          return new FormulaPackage(new FormulaData[] {
UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,KILL,STEEP,LEFTBO,RIGHTBO,COLDUC,WARMDUC,DD,DD1,WD,KILL2,STEEP2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16

          },"");
        }


        public override string LongName
        {
            get { return @"Clouds"; }
        }

        public override string Description
        {
            get { return @""; }
        }

    }

}
