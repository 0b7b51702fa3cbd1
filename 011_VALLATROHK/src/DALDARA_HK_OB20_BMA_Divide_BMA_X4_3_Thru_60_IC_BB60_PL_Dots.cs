/*
 * Builds one chart overlay from price bars. It draws a BBN-bar typical-price midline with two
 * standard-deviation envelopes, the Ichimoku lines (Tenkan, Kijun, optional Chikou, Senkou A and
 * B) with shaded regions, a 3-bar and 15-bar typical-price pair, and coloured bars. Run reads the
 * public fields for its windows, multipliers and switches, then combines the high, low, open and
 * close series into derived series. Twenty signals each compare a two-pole Butterworth filter of
 * the open-close midpoint with one four times as long. DALDARA picks whether bars are coloured by
 * those signals or by where the close sits against the 3-bar pair or the Tenkan/Kijun pair.
 */
#region Using directives

using System.Windows;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion

namespace VALLATRO.HK
{
/// <summary>
/// DALDARA_HK_OB20_BMA_Divide_BMA_X4_3_Thru_60_IC_BB60_PL_Dots
/// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X4_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
		/// <summary>
		/// Window in bars for the typical-price midline MHL and for the standard deviation of the
		/// close that sizes all four envelope lines.
		/// </summary>
		public double BBN;   //60
		/// <summary>
		/// Multiplier of that standard deviation for the inner pair HL and LL; P2 does the same for
		/// HL2 and LL2, so with P2 above P1 the outer lines sit outside the inner ones whenever the
		/// deviation is positive.
		/// </summary>
		public double P1;     //1 .
		public double P2;     //2.   
		/// <summary>
		/// Window for the Tenkan high-low midpoint; KIJUNPERIOD sets the Kijun window and is also
		/// the Senkou shift, twice it the Senkou B window, and its negative the Chikou offset.
		/// </summary>
		public double TENKANPERIOD; //9
		public double KIJUNPERIOD; //26
		/// <summary>
		/// Compared with 0 in Run: 0 makes every Chikou bar DNA, so the line is not drawn, and any
		/// other value plots it.
		/// </summary>
		public double CHIKOU_PLT; //0. 0/1
		/// <summary>
		/// Chooses the colouring rule: 1 the change in the signal total, 2 to 21 a single filter
		/// signal, 22 the close against DD and DD1, 23 the close against Tenkan and Kijun.
		/// </summary>
		public double DALDARA;
        public DALDARA_HK_OB20_BMA_Divide_BMA_X4_3_Thru_60_IC_BB60_PL_Dots()
        {
			// Arguments appear to be default, low and high bounds; DALDARA 0 and values above 23
			// colour no bars.
			AddParam ("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);//60
			AddParam ("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);//1.
			AddParam ("P2", "2", "1.8", "4","", FormulaParamType.DEFAULT);//2.
			AddParam ("TenkanPeriod", "9", "0", "100","", FormulaParamType.DEFAULT);//9

			AddParam ("KijunPeriod", "26", "0", "100","", FormulaParamType.DEFAULT);//26

			AddParam ("Chikou_Plt", "0", "0", "1","", FormulaParamType.DEFAULT);//0
			AddParam ("DALDARA", "2", "0", "23","", FormulaParamType.DEFAULT);//DALDARA
        }       

        /// <summary>
        /// Each statement combines whole series, so arithmetic, comparisons and IF are worked out
        /// bar by bar, and comparison results serve as per-bar flags in the &amp; chains further
        /// down.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			  
			
		//60centered

		FormulaData MHL=REF(MA((H+L+C)/3,BBN),1);
		// MHL averages the typical price (H+L+C)/3 over BBN bars, and REF(...,1) moves it one bar
		// back, so each bar's midline is built from earlier bars only.
		MHL.Name="MID";
		MHL.SetAttrs("Width3,ColorBlue");
		
		// The deviation is not shifted, so it includes the current close while the midline does
		// not. Example: MHL 100, deviation 2 and P1 1 give HL 102 and LL 98; with P2 2 the outer
		// lines sit at 104 and 96.
		FormulaData HL=MHL+(P1*STDP(CLOSE,BBN));
		HL.Name="HL";
		HL.SetAttrs("Width2,ColorBlack");
		
		FormulaData LL=MHL-(P1*STDP(CLOSE,BBN));
		LL.Name="LL";
		LL.SetAttrs("Width2,ColorBlack");

		FormulaData HL2=MHL+(P2*STDP(CLOSE,BBN));
		HL2.Name="HL2";
		HL2.SetAttrs("Width2,ColorBlack");
		
		FormulaData LL2=MHL-(P2*STDP(CLOSE,BBN));
		LL2.Name="LL2";
		LL2.SetAttrs("Width2,ColorBlack");
		SETTEXTVISIBLE (MHL,  false);
		SETTEXTVISIBLE (HL,  false);
		SETTEXTVISIBLE (LL,  false);
		SETTEXTVISIBLE (HL2,  false);
		SETTEXTVISIBLE (LL2,  false);
		//IC  9 vs 26
		FormulaData TENKAN=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
		// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars, and
		// Kijun below does the same over KIJUNPERIOD; a high of 110 and low of 90 give 100.
		TENKAN.Name="Tenkan";	
            	TENKAN.SetAttrs("ColorCyan");
		
		FormulaData KIJUN=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
		KIJUN.Name="Kijun";	
            	KIJUN.SetAttrs("ColorMagenta");
		
		// When shown, REF with the negative offset -KIJUNPERIOD gives each bar the close from that
		// many bars later.
		FormulaData CHIKOU=IF(CHIKOU_PLT==0,DNA,REF(C,-KIJUNPERIOD));
      		CHIKOU.Name="Chikou";	
            	CHIKOU.SetAttrs("ColorBlack");
		
		// Lower and upper of Tenkan and Kijun per bar; the Tenkan/Kijun fills test them against
		// the cloud, and DALDARA 23 uses them as the band for the close.
		FormulaData MNTK=MIN(TENKAN,KIJUN);
		MNTK.Name="MnTK";
		FormulaData MXTK=MAX(TENKAN,KIJUN);
		MXTK.Name="MxTK";
		
		FormulaData BLTK=TENKAN>=KIJUN;
		BLTK.Name="BLTK";
		FormulaData BRTK=TENKAN<KIJUN;
		BRTK.Name="BRTK";
		
	//SENKOU A AND B
		FormulaData SenkouA=REF((TENKAN+KIJUN)/2,KIJUNPERIOD);
		// Senkou A is the mean of Tenkan and Kijun taken KIJUNPERIOD bars back, so with the
		// default 26 each bar shows the value computed 26 bars earlier.
		SenkouA.Name="SenkouA";	
            	SenkouA.SetAttrs("colorBlue");
		
		// Senkou B is the high-low midpoint over twice KIJUNPERIOD (52 by default), shifted back
		// by the same KIJUNPERIOD as Senkou A so the two cloud edges line up bar for bar.
		FormulaData SenkouB=REF((HHV(H,2.0 * KIJUNPERIOD)+LLV(L,2.0 * KIJUNPERIOD))/2, KIJUNPERIOD);
		SenkouB.Name="SenkouB";	
            	SenkouB.SetAttrs("Colorred");
		
		// Lower and upper cloud edge per bar, used by the two fills that compare the Tenkan/Kijun
		// pair with the cloud.
		FormulaData MNSAB=MIN(SenkouA,SenkouB);
		MNSAB.Name="MnSAB";
		FormulaData MXSAB=MAX(SenkouA,SenkouB);
		MXSAB.Name="MxSAB";
		
		FormulaData BLSAB=SenkouA >= SenkouB;
		BLSAB.Name="BLSAB";
		FormulaData BRSAB=SenkouA < SenkouB;
		BRSAB.Name="BRSAB";
		
//FILLREG
		FormulaData FILLTKB=FILLRGN(MNTK>MXSAB,MNTK,MXSAB);
		// Shaded only where the lower of Tenkan and Kijun is above the upper cloud edge, so both
		// lines clear the cloud; the region spans from that line down to the cloud top.
		FILLTKB.SetAttrs("Brush#307FFF00");

		// Mirror case: both lines lie below the lower cloud edge, and the region spans from the
		// upper of the two lines to the cloud bottom.
		FormulaData FILLTKS=FILLRGN(MXTK<MNSAB,MXTK,MNSAB);
		FILLTKS.SetAttrs("Brush#30F4A460");

		// The two cloud fills take the same pair of edges with opposite strict conditions, so a
		// bar where Senkou A equals Senkou B gets neither fill.
		FormulaData FILLSNB=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
		FILLSNB.SetAttrs("Brush#300000FF");

		FormulaData FILLSNS=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
		FILLSNS.SetAttrs("Brush#30FF0000");
		
		// Same pattern for the gap between Tenkan and Kijun: one fill when Tenkan is above, the
		// other when Kijun is above, none on a tie.
		FormulaData FILLCROSSB=FILLRGN(TENKAN>KIJUN,TENKAN,KIJUN);
		FILLCROSSB.SetAttrs("Brush#3500FFFF");

		FormulaData FILLCROSSS=FILLRGN(KIJUN>TENKAN,TENKAN,KIJUN);
		FILLCROSSS.SetAttrs("Brush#30FF00FF");
		
		
		SETTEXTVISIBLE (TENKAN,  false);
		SETTEXTVISIBLE (KIJUN,  false);
		SETTEXTVISIBLE (CHIKOU,  false);
		SETTEXTVISIBLE (SenkouA,  false);
		SETTEXTVISIBLE (SenkouB,  false);
		
	//3<3
		FormulaData MID=REF(MA((H+L+C)/3,3),1);
		// DD is a 3-bar average of the typical price shifted back one bar, built like MHL but
		// short; DD1 below is that line one more bar back.
		MID.Name="DD";
		MID.SetAttrs("Width2,ColorDarkGreen");
		
		FormulaData MID1=REF(MID,1);
		MID1.Name="DD1";
		MID1.SetAttrs("Width2,ColorDarkGreen");
		
		// A 15-bar version of the same shifted typical-price average; it is plotted but no
		// colouring rule reads it.
		FormulaData MIDLongMA=REF(MA((H+L+C)/3,15),1);
		MIDLongMA.Name="WD";
		MIDLongMA.SetAttrs("Width3,ColorRed");

		// Upper and lower of DD and DD1 per bar, e.g. DD 101 and DD1 99 give PLmx 101 and PLmn 99;
		// DALDARA 22 tests the close against this pair.
		FormulaData MXCL=MAX(MID,MID1);
		MXCL.Name="PLmx";
		FormulaData MNCL=MIN(MID,MID1);
		MNCL.Name="PLmn";

		SETTEXTVISIBLE (MID, false);
		SETTEXTVISIBLE (MID1,  false);
		SETTEXTVISIBLE (MIDLongMA, false);
	//BDC

		FormulaData FILLDCCLB=FILLRGN(MID>MID1,MID,MID1);
		// Fill between DD and DD1 when DD rose over its prior value; the next fill covers a fall,
		// and a flat bar gets neither.
		FILLDCCLB.SetAttrs("Brush#5000FF00");

		FormulaData FILLDCCLS=FILLRGN(MID<MID1,MID,MID1);
		FILLDCCLS.SetAttrs("Brush#80008000");
	//eocb
	//eo9ld	
	FormulaData B1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
	B1.Name="B1";
	FormulaData B2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6);
	B2.Name="B2";
	FormulaData B3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);
	B3.Name="B3";
	FormulaData B4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
	B4.Name="B4";
	FormulaData B5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
	B5.Name="B5";
	FormulaData B6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18);
	B6.Name="B6";
	FormulaData B7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21);
	B7.Name="B7";
	FormulaData B8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
	B8.Name="B8";
	FormulaData B9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27);
	B9.Name="B9";
	FormulaData B10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
	B10.Name="B10";

	FormulaData B11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33);
	B11.Name="B11";
	FormulaData B12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
	B12.Name="B12";
	FormulaData B13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39);
	B13.Name="B13";
	FormulaData B14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42);
	B14.Name="B14";
	FormulaData B15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
	B15.Name="B15";

	FormulaData B16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
	B16.Name="B16";
	FormulaData B17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51);
	B17.Name="B17";
	FormulaData B18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54);
	B18.Name="B18";
	FormulaData B19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57);
	B19.Name="B19";
	FormulaData B20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
	B20.Name="B20";
	// From B21 the periods go up in steps of 12, 72 through 240 for B35; forms such as 2*12*6
	// (144) and 3*10*6 (180) keep to that step.
	FormulaData B21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12* 6);
	B21.Name="B21";
	
	FormulaData B22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,14 * 6);
	B22.Name="B22";
	FormulaData B23=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16* 6);
	B23.Name="B23";
	FormulaData B24=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18 * 6);
	B24.Name="B24";
	FormulaData B25=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20 * 6);
	B25.Name="B25";
	
	FormulaData B26=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,22 * 6);
	B26.Name="B26";
	FormulaData B27=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,2*12* 6);
	B27.Name="B27";
	FormulaData B28=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,26 * 6);
	B28.Name="B28";
	FormulaData B29=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28* 6);
	B29.Name="B29";
	FormulaData B30=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3*10 * 6);
	B30.Name="B30";
	
	FormulaData B31=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32 * 6);
	B31.Name="B31";
	FormulaData B32=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,34* 6);
	B32.Name="B32";
	FormulaData B33=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3*12 * 6);
	B33.Name="B33";
	FormulaData B34=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,38* 6);
	B34.Name="B34";
	FormulaData B35=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4*10 * 6);
	B35.Name="B35";	
	

	// Each signal An compares the filter of period 3n with the one of period 12n: A1 uses 3
	// against 12, A6 uses 18 against 72, A20 uses 60 against 240. It is 1 only when the shorter
	// filter is strictly above, so a tie counts as 0.
	FormulaData BULL1=IF(B1-B4>0,1,0);
	BULL1.Name="A1";
	FormulaData BULL2=IF(B2-B8>0,1,0);
	BULL2.Name="A2";
	
	FormulaData BULL3=IF(B3-B12>0,1,0);
	BULL3.Name="A3";
	FormulaData BULL4=IF(B4-B16>0,1,0);
	BULL4.Name="A4";
	FormulaData BULL5=IF(B5-B20>0,1,0);
	BULL5.Name="A5";
	
	FormulaData BULL6=IF(B6-B21>0,1,0);
	BULL6.Name="A6";
	FormulaData BULL7=IF(B7-B22>0,1,0);
	BULL7.Name="A7";
	FormulaData BULL8=IF(B8-B23>0,1,0);
	BULL8.Name="A8";
	FormulaData BULL9=IF(B9-B24>0,1,0);
	BULL9.Name="A9";
	FormulaData BULL10=IF(B10-B25>0,1,0);
	BULL10.Name="A10";
	FormulaData BULL11=IF(B11-B26>0,1,0);
	BULL11.Name="A11";
	FormulaData BULL12=IF(B12-B27>0,1,0);
	BULL12.Name="A12";
	FormulaData BULL13=IF(B13-B28>0,1,0);
	BULL13.Name="A13";
	FormulaData BULL14=IF(B14-B29>0,1,0);
	BULL14.Name="A14";
	FormulaData BULL15=IF(B15-B30>0,1,0);
	BULL15.Name="A15";

	FormulaData BULL16=IF(B16-B31>0,1,0);
	BULL16.Name="A16";
	FormulaData BULL17=IF(B17-B32>0,1,0);
	BULL17.Name="A17";
	FormulaData BULL18=IF(B18-B33>0,1,0);
	BULL18.Name="A18";
	FormulaData BULL19=IF(B19-B34>0,1,0);
	BULL19.Name="A19";
	FormulaData BULL20=IF(B20-B35>0,1,0);
	BULL20.Name="A20";

	
		
	// Running total of the twenty 0/1 signals, so it ranges from 0 to 20; DALDARA 1 compares it with
	// its own prior bar.
	FormulaData BULL=BULL1+BULL2+BULL3+BULL4+BULL5+BULL6+BULL7+BULL8+BULL9+BULL10+BULL11+BULL12+BULL13+BULL14+BULL15+BULL16+BULL17+BULL18+BULL19+BULL20;
	
	// Example: if 14 signals are 1 on one bar and 12 on the next, the total drops from 14 to 12
	// and DALDARA 1 treats the later bar as falling.
	BULL.Name="Total";
	BULL.SetAttrs("Width3,ColorBlack");
	
	// Closeup and CloseDn are exact complements wherever a prior close exists, which is why each
	// colouring rule is split into an up-close and a down-close series that differ only in brush.
	FormulaData CLSU=CLOSE>=REF(CLOSE,1);
	CLSU.Name="Closeup";
	FormulaData CLSD=CLOSE<REF(CLOSE,1);
	CLSD.Name="CloseDn";
	
	
	// Bar-colouring selector, up-close half. DALDARA 1 marks bars where the running total of filter
	// signals fell against the prior bar; DALDARA 2 to 21 map to signal A1 to A20, so signal index is
	// DALDARA minus one. A bar appears only when the close is at or above the prior close, otherwise
	// DNA leaves it undrawn. AA2 to AA4 repeat this ladder, so any change to the mapping must be
	// made in all four.
	FormulaData AA1=IF(DALDARA==1 & BULL<REF(BULL,1) & CLSU,STOCK,
		IF(DALDARA==2 & BULL1==0 & CLSU,STOCK,
		IF(DALDARA==3 & BULL2==0 & CLSU,STOCK,	
		IF(DALDARA==4 & BULL3==0 & CLSU,STOCK,
		IF(DALDARA==5 & BULL4==0 & CLSU,STOCK,	
		IF(DALDARA==6 & BULL5==0 & CLSU,STOCK,
		IF(DALDARA==7 & BULL6==0 & CLSU,STOCK,	
		IF(DALDARA==8 & BULL7==0 & CLSU,STOCK,
		IF(DALDARA==9 & BULL8==0 & CLSU,STOCK,
		IF(DALDARA==10 & BULL9==0 & CLSU,STOCK,
		IF(DALDARA==11 & BULL10==0 & CLSU,STOCK,
		IF(DALDARA==12 & BULL11==0 & CLSU,STOCK,
		IF(DALDARA==13 & BULL12==0 & CLSU,STOCK,
		IF(DALDARA==14 & BULL13==0 & CLSU,STOCK,
		IF(DALDARA==15 & BULL14==0 & CLSU,STOCK,
		IF(DALDARA==16 & BULL15==0 & CLSU,STOCK,
		IF(DALDARA==17 & BULL16==0 & CLSU,STOCK,	
		IF(DALDARA==18 & BULL17==0 & CLSU,STOCK,
		IF(DALDARA==19 & BULL18==0 & CLSU,STOCK,
		IF(DALDARA==20 & BULL19==0 & CLSU,STOCK,
		IF(DALDARA==21 & BULL20==0 & CLSU,STOCK,DNA
			)))))))))))))))))))));

	// A white brush with a dark red outline marks the failing test on an up close; AA2 paints the
	// same test solid dark red for down closes.
	AA1.Name="AA1";
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	
	
	// Same ladder as AA1 with CloseDn in place of Closeup, so on any one bar at most one of AA1
	// and AA2 can draw.
	FormulaData AA2=IF(DALDARA==1 & BULL<REF(BULL,1) & CLSD,STOCK,
		IF(DALDARA==2 & BULL1==0 & CLSD,STOCK,
		IF(DALDARA==3 & BULL2==0 & CLSD,STOCK,	
		IF(DALDARA==4 & BULL3==0 & CLSD,STOCK,
		IF(DALDARA==5 & BULL4==0 & CLSD,STOCK,	
		IF(DALDARA==6 & BULL5==0 & CLSD,STOCK,
		IF(DALDARA==7 & BULL6==0 & CLSD,STOCK,	
		IF(DALDARA==8 & BULL7==0 & CLSD,STOCK,
		IF(DALDARA==9 & BULL8==0 & CLSD,STOCK,
		IF(DALDARA==10 & BULL9==0 & CLSD,STOCK,
		IF(DALDARA==11 & BULL10==0 & CLSD,STOCK,
		IF(DALDARA==12 & BULL11==0 & CLSD,STOCK,
		IF(DALDARA==13 & BULL12==0 & CLSD,STOCK,
		IF(DALDARA==14 & BULL13==0 & CLSD,STOCK,
		IF(DALDARA==15 & BULL14==0 & CLSD,STOCK,
		IF(DALDARA==16 & BULL15==0 & CLSD,STOCK,
		IF(DALDARA==17 & BULL16==0 & CLSD,STOCK,	
		IF(DALDARA==18 & BULL17==0 & CLSD,STOCK,
		IF(DALDARA==19 & BULL18==0 & CLSD,STOCK,
		IF(DALDARA==20 & BULL19==0 & CLSD,STOCK,
		IF(DALDARA==21 & BULL20==0 & CLSD,STOCK,DNA
			)))))))))))))))))))));

	AA2.Name="AA2";
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

	// Complement of AA1: DALDARA 1 uses a total at or above the prior bar, and DALDARA 2 to 21 test the
	// signal equal to 1. Together AA1 to AA4 cover every bar where the selected test and the prior
	// close are defined.
	FormulaData AA3=IF(DALDARA==1 & BULL>=REF(BULL,1) & CLSU,STOCK,
		IF(DALDARA==2 & BULL1==1 & CLSU,STOCK,
		IF(DALDARA==3 & BULL2==1 & CLSU,STOCK,	
		IF(DALDARA==4 & BULL3==1 & CLSU,STOCK,
		IF(DALDARA==5 & BULL4==1 & CLSU,STOCK,	
		IF(DALDARA==6 & BULL5==1 & CLSU,STOCK,
		IF(DALDARA==7 & BULL6==1 & CLSU,STOCK,	
		IF(DALDARA==8 & BULL7==1 & CLSU,STOCK,
		IF(DALDARA==9 & BULL8==1 & CLSU,STOCK,
		IF(DALDARA==10 & BULL9==1 & CLSU,STOCK,
		IF(DALDARA==11 & BULL10==1 & CLSU,STOCK,
		IF(DALDARA==12 & BULL11==1 & CLSU,STOCK,
		IF(DALDARA==13 & BULL12==1 & CLSU,STOCK,
		IF(DALDARA==14 & BULL13==1 & CLSU,STOCK,
		IF(DALDARA==15 & BULL14==1 & CLSU,STOCK,
		IF(DALDARA==16 & BULL15==1 & CLSU,STOCK,
		IF(DALDARA==17 & BULL16==1 & CLSU,STOCK,	
		IF(DALDARA==18 & BULL17==1 & CLSU,STOCK,
		IF(DALDARA==19 & BULL18==1 & CLSU,STOCK,
		IF(DALDARA==20 & BULL19==1 & CLSU,STOCK,
		IF(DALDARA==21 & BULL20==1 & CLSU,STOCK,DNA
			)))))))))))))))))))));

	AA3.Name="AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	
	
	// Down-close half of AA3; AA3 and AA4 use blue where AA1 and AA2 use dark red.
	FormulaData AA4=IF(DALDARA==1 & BULL>=REF(BULL,1) & CLSD,STOCK,
		IF(DALDARA==2 & BULL1==1 & CLSD,STOCK,
		IF(DALDARA==3 & BULL2==1 & CLSD,STOCK,	
		IF(DALDARA==4 & BULL3==1 & CLSD,STOCK,
		IF(DALDARA==5 & BULL4==1 & CLSD,STOCK,	
		IF(DALDARA==6 & BULL5==1 & CLSD,STOCK,
		IF(DALDARA==7 & BULL6==1 & CLSD,STOCK,	
		IF(DALDARA==8 & BULL7==1 & CLSD,STOCK,
		IF(DALDARA==9 & BULL8==1 & CLSD,STOCK,
		IF(DALDARA==10 & BULL9==1 & CLSD,STOCK,
		IF(DALDARA==11 & BULL10==1 & CLSD,STOCK,
		IF(DALDARA==12 & BULL11==1 & CLSD,STOCK,
		IF(DALDARA==13 & BULL12==1 & CLSD,STOCK,
		IF(DALDARA==14 & BULL13==1 & CLSD,STOCK,
		IF(DALDARA==15 & BULL14==1 & CLSD,STOCK,
		IF(DALDARA==16 & BULL15==1 & CLSD,STOCK,
		IF(DALDARA==17 & BULL16==1 & CLSD,STOCK,	
		IF(DALDARA==18 & BULL17==1 & CLSD,STOCK,
		IF(DALDARA==19 & BULL18==1 & CLSD,STOCK,
		IF(DALDARA==20 & BULL19==1 & CLSD,STOCK,
		IF(DALDARA==21 & BULL20==1 & CLSD,STOCK,DNA
			)))))))))))))))))))));

	AA4.Name="AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// DALDARA 22 and 23 are handled by separate series outside the nested ladder; values 0 or above 23
	// leave every AA series as DNA, so no bars are coloured.
	FormulaData AA5=IF(DALDARA==22 & CLOSE<MNCL & CLSU, STOCK, DNA);
	// Example with PLmn 99 and PLmx 101: a close of 98 matches AA5 or AA6 (red), 100 matches AA9
	// or AA10 (gold), and 101 or more matches AA7 or AA8 (blue); the up or down close decides
	// white or solid brush.
	AA5.Name="AA5";
	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	
	FormulaData AA6=IF(DALDARA==22 & CLOSE<MNCL & CLSD, STOCK, DNA);
	AA6.Name="AA6";
	AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	FormulaData AA7=IF(DALDARA==22 & CLOSE>=MXCL & CLSU, STOCK, DNA);
	AA7.Name="AA7";
	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	
	FormulaData AA8=IF(DALDARA==22 & CLOSE>=MXCL & CLSD, STOCK, DNA);
	AA8.Name="AA8";
	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// A close exactly on MNCL, below MXCL, is gold, while a close equal to MXCL goes to the
	// blue series.
	FormulaData AA9=IF(DALDARA==22 & CLOSE>=MNCL & CLOSE<MXCL & CLSU, STOCK, DNA);
	AA9.Name="AA9";
	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	
	FormulaData AA10=IF(DALDARA==22 & CLOSE>=MNCL & CLOSE<MXCL & CLSD, STOCK, DNA);
	AA10.Name="AA10";
	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


	// DALDARA 23 repeats the DALDARA 22 layout with MnTK and MxTK in place of PLmn and PLmx, so
	// red means a close below both Tenkan and Kijun and blue a close at or above both.
	FormulaData AA11=IF(DALDARA==23 & CLOSE<MNTK & CLSU, STOCK, DNA);
	AA11.Name="AA11";
	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	
	FormulaData AA12=IF(DALDARA==23 & CLOSE<MNTK & CLSD, STOCK, DNA);
	AA12.Name="AA12";
	AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	FormulaData AA13=IF(DALDARA==23 & CLOSE>=MXTK & CLSU, STOCK, DNA);
	AA13.Name="AA13";
	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	
	FormulaData AA14=IF(DALDARA==23 & CLOSE>=MXTK & CLSD, STOCK, DNA);
	AA14.Name="AA14";
	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// A close exactly on MNTK, below MXTK, is gold; when Tenkan equals Kijun the band is empty and
	// only the red or blue series can match.
	FormulaData AA15=IF(DALDARA==23 & CLOSE>=MNTK & CLOSE<MXTK & CLSU, STOCK, DNA);
	AA15.Name="AA15";
	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	
	FormulaData AA16=IF(DALDARA==23 & CLOSE>=MNTK & CLOSE<MXTK & CLSD, STOCK, DNA);
	AA16.Name="AA16";
	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	SETTEXTVISIBLE (AA1, false);
	SETTEXTVISIBLE (AA2, false);
	SETTEXTVISIBLE (AA3, false);
	SETTEXTVISIBLE (AA4, false);
	SETTEXTVISIBLE (AA5, false);
	SETTEXTVISIBLE (AA6, false);
	SETTEXTVISIBLE (AA7, false);
	SETTEXTVISIBLE (AA8, false);
	SETTEXTVISIBLE (AA9, false);
	SETTEXTVISIBLE (AA10, false);
	SETTEXTVISIBLE (AA11, false);
	SETTEXTVISIBLE (AA12, false);
	SETTEXTVISIBLE (AA13, false);
	SETTEXTVISIBLE (AA14, false);
	SETTEXTVISIBLE (AA15, false);
	SETTEXTVISIBLE (AA16, false);
		// The package holds 37 series: the lines, the fills and AA1 to AA16; the Butterworth
		// filters, the signals, the total and the min/max helpers are not in it.
		return new FormulaPackage (new FormulaData[] { MHL,HL,LL,HL2,LL2,TENKAN,KIJUN,CHIKOU,SenkouA,SenkouB,FILLTKB,FILLTKS,FILLSNB,FILLSNS,FILLCROSSB,FILLCROSSS,MID,MID1,MIDLongMA,FILLDCCLB,FILLDCCLS,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }
        public override string LongName
        {
            get { return "Clouds"; }
        }
        public override string Description
        { 
            get { return ""; }   
        } 
    }
}
