/*
 * Builds a price-chart overlay from one pass over the bar data. It draws an ATR envelope of nine
 * lines around a slow average of the typical price, an Ichimoku-style set of Tenkan, Kijun, Chikou
 * and two Senkou lines with shaded regions, and a short pivot ribbon of two lagged three-bar
 * averages. It also colours the price bars. The DALDARA parameter picks the colouring rule: one of
 * twenty windows of three Butterworth-filtered series, the pivot ribbon, or the Tenkan and Kijun
 * pair. Run reads the parameters through the same-named fields, builds every series from the data
 * provider and returns the displayed ones as one package.
 */
using System.Collections;

using System.Collections.Generic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;  
using ArrayList=System.Collections.Generic.List<object>;

namespace VALLATRO.HK
{
	/// <summary>
	/// Registers the formula under the HK category.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_3_MA_IC_ATR_Bands_PL_Dots :FormulaBase
	{
		/// <summary>
		/// Window of the typical-price average behind MID. Base then averages MID over a fixed 60
		/// bars, whatever BBN is.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Number of bars every Butterworth series is shifted by REF. With the default 3, the
		/// filter value shown on a bar is the one computed three bars earlier; 0 leaves the filters
		/// unshifted.
		/// </summary>
		public double DISPLACE;

		/// <summary>
		/// High/low window for the Tenkan midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// High/low window for Kijun. It is also the shift applied to Chikou and to both Senkou
		/// lines, and SenkouB uses twice this window, so the default 26 gives a 52-bar range.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar, so nothing is drawn for it; any other value draws
		/// it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run compares this with exact equality, so only the whole values 1 to 22 colour any bar.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Each AddParam call gives a name, a default, a lower and an upper bound as strings, and a
		/// type. The registered names match the fields above apart from letter case in some.
		/// </summary>
		public DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_3_MA_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.FP_INT);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.FP_INT);			
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FP_INT);			
			AddParam("Displace", "3", "0", "100", "", FormulaParamType.FP_INT);

			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FP_INT);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FP_INT);			
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FP_INT);
			
			// DALDARA selects the bar colouring rule. Values 1 to 20 pick a filter window, 21 uses the
			// pivot ribbon and 22 uses Tenkan and Kijun.
			AddParam("DALDARA", "1", "0", "22", "", FormulaParamType.FP_INT);
		}

		/// <summary>
		/// Builds the series in dependency order: bands, then the Tenkan and Kijun set, the pivot
		/// ribbon, the twenty-two filters, the twenty CP2 codes, and finally the eighteen
		/// coloured-bar series that read them. The IF and comparison operations act bar by bar on
		/// whole series.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because the price series and functions below
			// take their bars from this provider.
			DataProvider = DP;

			// Averages the typical price (H+L+C)/3 over BBN bars, and REF(...,1) then takes the
			// previous bar's value. MID on bar t therefore covers bars t-BBN to t-1 and never the
			// current bar. MID is not output; it only feeds Base.
			FormulaData MID=REF(MA((H+L+C)/3 , BBN),1); MID.Name = "MID";MID.SetAttrs("Width3,ColorBlue");

			// Base smooths MID again over a fixed 60 bars, so with the default BBN of 60 the
			// centre draws on about 120 bars of history.
			FormulaData Base=MA(MID,60); Base.Name="Base";  
  
			// Ten-bar ATR; the factor 1 leaves it unchanged.
			FormulaData A=1*ATR(10);A.Name="A";
			// TR is the 60-bar average of that ATR and is the unit for every band offset below.
			FormulaData TR=MA(A, 60);TR.Name="TR";			
			
			// Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 to UB4
			// are 103.236, 105.236, 108.5 and 113.7. LB1 to LB4 mirror them at 96.764, 94.764,
			// 91.5 and 86.3.
			FormulaData UB4=Base+6.85*TR;UB4.Name="UB4";UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);
			FormulaData UB3=Base+4.25*TR;UB3.Name="UB3";UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
			FormulaData UB2=Base+2.618*TR;UB2.Name="UB2";UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
			FormulaData UB1=Base+1.618*TR;UB1.Name="UB1";UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);      				
			// Cen is the Base line under its own name and a thicker blue style. This lets the
			// centre be output while Base itself is not.
			FormulaData Cen=Base.Clone();Cen.Name="Cen";Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,false); 
			FormulaData LB1=Base-1.618*TR;LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false); 
			FormulaData LB2=Base-2.618*TR;LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false); 
			FormulaData LB3=Base-4.25*TR;LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false); 
			FormulaData LB4=Base-6.85*TR;LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false); 
			
			//===============================================================
			
			FormulaData Tenkan=(HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/2;Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
			// Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
			// their own window. For example, a 9-bar high of 110 and low of 100 give a Tenkan of
			// 105.
			FormulaData Kijun=(HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2;Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
			// A negative REF offset reads ahead, so each bar shows the close from KIJUNPERIOD bars
			// later. This places Chikou that many bars behind its own close, and the last
			// KIJUNPERIOD bars have no later close to read.
			FormulaData Chikou=IF( CHIKOU_PLT == 0, double.NaN,REF(C,-KIJUNPERIOD));Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
			// REF shifts both Senkou lines forward. With KIJUNPERIOD 26, SenkouA on bar t is the
			// average of Tenkan and Kijun at bar t-26.
			FormulaData SenkouA=REF((Tenkan + Kijun)/2,KIJUNPERIOD);SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
			// SenkouB is the midpoint of a 2*KIJUNPERIOD high/low range, shifted by the same
			// KIJUNPERIOD bars.
			FormulaData SenkouB=REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
			// MnTK/MxTK and MnSAB/MxSAB are the lower and upper edges of the Tenkan-Kijun pair and
			// of the cloud. They feed the B1 and R1 fills, and MnTK/MxTK also drive DALDARA 22.
			FormulaData MnTK=MIN(Tenkan ,Kijun);MnTK.Name="MnTK";
			FormulaData MxTK=MAX(Tenkan ,Kijun);MxTK.Name="MxTK";
			FormulaData MnSAB=MIN(SenkouA, SenkouB);MnSAB.Name="MnSAB";
			FormulaData MxSAB=MAX(SenkouA, SenkouB);MxSAB.Name="MxSAB";
			FormulaData BLTK=Tenkan >= Kijun;BLTK.Name="BLTK";
			FormulaData BRTK=Tenkan < Kijun;BRTK.Name="BRTK";
			FormulaData BLSAB=SenkouA >= SenkouB;BLSAB.Name="BLSAB";
			FormulaData BRSAB=SenkouA < SenkouB;BRSAB.Name="BRSAB";
			
			// B1 shades between the pair and the cloud only where the lower of Tenkan and Kijun
			// exceeds the higher Senkou. With Tenkan 105, Kijun 103, SenkouA 101 and SenkouB 99,
			// MnTK 103 is above MxSAB 101, so B1 fills from 101 to 103.
			FormulaData B1= FILLRGN(MnTK>MxSAB,MnTK,MxSAB);B1.SetAttrs("Brush#307FFF00");
			// R1 is the mirror case, with the pair wholly below the cloud. Where the pair overlaps
			// the cloud, neither fill is drawn.
			FormulaData R1= FILLRGN(MxTK<MnSAB,MxTK,MnSAB);R1.SetAttrs("Brush#30F4A460");
			// B2 and R2 shade the cloud itself according to which Senkou line is on top. Where the
			// two are equal, neither condition holds and the cloud is left unshaded.
			FormulaData B2= FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);B2.SetAttrs("Brush#300000FF");
			FormulaData R2= FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);R2.SetAttrs("Brush#30FF0000");
			// B3 and R3 shade between Tenkan and Kijun according to which is higher; they leave
			// the same gap where the two are equal.
			FormulaData B3= FILLRGN(Tenkan>Kijun,Tenkan,Kijun);B3.SetAttrs("Brush#3500FFFF");
			FormulaData R3= FILLRGN(Kijun>Tenkan,Tenkan,Kijun);R3.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan,false);SETTEXTVISIBLE(Kijun,false);SETTEXTVISIBLE(Chikou,false);SETTEXTVISIBLE(SenkouA,false);SETTEXTVISIBLE(SenkouB,false);
			
			//===============================================================
			
			FormulaData DD=REF(MA(( H+L+C )/3,3),1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
			// DD is the previous bar's 3-bar average of the typical price, and DD1 is DD one bar
			// further back. Together they compare the averages ending at bars t-1 and t-2.
			FormulaData DD1=REF(DD,1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");			
			// WD is the same one-bar-lagged average taken over 15 bars. It is drawn, but no colour
			// rule reads it.
			FormulaData WD=REF(MA(( H+L+C )/3, 15),1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");		
			// PLmx and PLmn are the upper and lower edges of the DD/DD1 ribbon read by DALDARA 21.
			// With DD 101 and DD1 100, PLmx is 101 and PLmn is 100.
			FormulaData PLmx=MAX(DD,DD1);PLmx.Name="PLmx";
			FormulaData PLmn=MIN(DD,DD1);PLmn.Name="PLmn";			
			
			SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
			
			// The ribbon is shaded one way while DD is above DD1 and the other way while it is
			// below. Bars where the two are equal get no fill.
			FormulaData BDD= FILLRGN(DD>DD1,DD,DD1);BDD.SetAttrs("Brush#5000FF00");
			FormulaData RDD= FILLRGN(DD<DD1,DD,DD1);RDD.SetAttrs("Brush#80008000");
			
			//===============================================================
			
			FormulaData Butt1=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 3),DISPLACE);Butt1.Name="Butt1";
			// Twenty-two Butterworth filters of the bar midpoint (OPEN+CLOSE)/2 run with periods
			// 3, 6 and so on up to 66, so ButtN has period 3N. Each is shifted by the same
			// DISPLACE bars, and only the CP2 codes read them.
			FormulaData Butt2=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 6),DISPLACE);Butt2.Name="Butt2";
			FormulaData Butt3=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 9),DISPLACE);Butt3.Name="Butt3";
			FormulaData Butt4=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 12),DISPLACE);Butt4.Name="Butt4";
			FormulaData Butt5=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 15),DISPLACE);Butt5.Name="Butt5";
			FormulaData Butt6=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 18),DISPLACE);Butt6.Name="Butt6";
			FormulaData Butt7=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 21),DISPLACE);Butt7.Name="Butt7";
			FormulaData Butt8=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 24),DISPLACE);Butt8.Name="Butt8";
			FormulaData Butt9=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 27),DISPLACE);Butt9.Name="Butt9";
			FormulaData Butt10=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 30),DISPLACE);Butt10.Name="Butt10";
			FormulaData Butt11=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 33),DISPLACE);Butt11.Name="Butt11";
			FormulaData Butt12=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 36),DISPLACE);Butt12.Name="Butt12";
			FormulaData Butt13=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 39),DISPLACE);Butt13.Name="Butt13";
			FormulaData Butt14=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 42),DISPLACE);Butt14.Name="Butt14";
			FormulaData Butt15=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 45),DISPLACE);Butt15.Name="Butt15";
			FormulaData Butt16=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 48),DISPLACE);Butt16.Name="Butt16";
			FormulaData Butt17=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 51),DISPLACE);Butt17.Name="Butt17";
			FormulaData Butt18=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 54),DISPLACE);Butt18.Name="Butt18";
			FormulaData Butt19=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 57),DISPLACE);Butt19.Name="Butt19";
			FormulaData Butt20=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 60),DISPLACE);Butt20.Name="Butt20";
			FormulaData Butt21=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 63),DISPLACE);Butt21.Name="Butt21";
			FormulaData Butt22=REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 66),DISPLACE);Butt22.Name="Butt22";
			
			
			//===============================================================			
		 
			FormulaData CP2a=IF(CLOSE >= MAX(Butt1,MAX(Butt2, Butt3))  , 1, IF(CLOSE <= MIN(Butt1, MIN(Butt2, Butt3))  , 3, 2));CP2a.Name="CP2a";  
			// Each CP2 code compares the close with three neighbouring filters. It is 1 when the
			// close is at or above all three, 3 when at or below all three, and 2 otherwise. CP2a
			// uses Butt1 to Butt3, and each later letter moves up one filter, so CP2t uses Butt20
			// to Butt22 (periods 60, 63 and 66). The test for 1 runs first, so a close equal to
			// all three filters gets 1. For example, a close of 50 against filters at 49, 48 and
			// 51 gives 2.
			FormulaData CP2b=IF(CLOSE >= MAX(Butt2,MAX(Butt3, Butt4))  , 1, IF(CLOSE <= MIN(Butt2, MIN(Butt3, Butt4))  , 3, 2));CP2b.Name="CP2b";  
			FormulaData CP2c=IF(CLOSE >= MAX(Butt3,MAX(Butt4, Butt5))  , 1, IF(CLOSE <= MIN(Butt3, MIN(Butt4, Butt5))  , 3, 2));CP2c.Name="CP2c";     
			FormulaData CP2d=IF(CLOSE >= MAX(Butt4,MAX(Butt5, Butt6))  , 1, IF(CLOSE <= MIN(Butt4, MIN(Butt5, Butt6))  , 3, 2));CP2d.Name="CP2d";  
			FormulaData CP2e=IF(CLOSE >= MAX(Butt5,MAX(Butt6, Butt7))  , 1, IF(CLOSE <= MIN(Butt5, MIN(Butt6, Butt7))  , 3, 2));CP2e.Name="CP2e";  
			FormulaData CP2f=IF(CLOSE >= MAX(Butt6,MAX(Butt7, Butt8))  , 1, IF(CLOSE <= MIN(Butt6, MIN(Butt7, Butt8))  , 3, 2));CP2f.Name="CP2f";  
			FormulaData CP2g=IF(CLOSE >= MAX(Butt7,MAX(Butt8, Butt9))  , 1, IF(CLOSE <= MIN(Butt7, MIN(Butt8, Butt9))  , 3, 2));CP2g.Name="CP2g";  
			FormulaData CP2h=IF(CLOSE >= MAX(Butt8,MAX(Butt9, Butt10)) , 1, IF(CLOSE <= MIN(Butt8, MIN(Butt9, Butt10)) , 3, 2));CP2h.Name="CP2h";  
			FormulaData CP2i=IF(CLOSE >= MAX(Butt9,MAX(Butt10, Butt11)), 1, IF(CLOSE <= MIN(Butt9, MIN(Butt10, Butt11)), 3, 2));CP2i.Name="CP2i";  
			FormulaData CP2j=IF(CLOSE >= MAX(Butt10,MAX(Butt11, Butt12)),1, IF(CLOSE <= MIN(Butt10, MIN(Butt11, Butt12)), 3, 2));CP2j.Name="CP2j";  
			FormulaData CP2k=IF(CLOSE >= MAX(Butt11,MAX(Butt12, Butt13)),1, IF(CLOSE <= MIN(Butt11, MIN(Butt12, Butt13)), 3, 2));CP2k.Name="CP2k";  
			FormulaData CP2l=IF(CLOSE >= MAX(Butt12,MAX(Butt13, Butt14)),1, IF(CLOSE <= MIN(Butt12, MIN(Butt13, Butt14)), 3, 2));CP2l.Name="CP2l";  
			FormulaData CP2m=IF(CLOSE >= MAX(Butt13,MAX(Butt14, Butt15)),1, IF(CLOSE <= MIN(Butt13, MIN(Butt14, Butt15)), 3, 2));CP2m.Name="CP2m"; 
			FormulaData CP2n=IF(CLOSE >= MAX(Butt14,MAX(Butt15, Butt16)),1, IF(CLOSE <= MIN(Butt14, MIN(Butt15, Butt16)), 3, 2));CP2n.Name="CP2n";  
			FormulaData CP2o=IF(CLOSE >= MAX(Butt15,MAX(Butt16, Butt17)),1, IF(CLOSE <= MIN(Butt15, MIN(Butt16, Butt17)), 3, 2));CP2o.Name="CP2o";  
			FormulaData CP2p=IF(CLOSE >= MAX(Butt16,MAX(Butt17, Butt18)),1, IF(CLOSE <= MIN(Butt16, MIN(Butt17, Butt18)), 3, 2));CP2p.Name="CP2p";  
			FormulaData CP2q=IF(CLOSE >= MAX(Butt17,MAX(Butt18, Butt19)),1, IF(CLOSE <= MIN(Butt17, MIN(Butt18, Butt19)), 3, 2));CP2q.Name="CP2q";  
			FormulaData CP2r=IF(CLOSE >= MAX(Butt18,MAX(Butt19, Butt20)),1, IF(CLOSE <= MIN(Butt18, MIN(Butt19, Butt20)), 3, 2));CP2r.Name="CP2r";  
			FormulaData CP2s=IF(CLOSE >= MAX(Butt19,MAX(Butt20, Butt21)),1, IF(CLOSE <= MIN(Butt19, MIN(Butt20, Butt21)), 3, 2));CP2s.Name="CP2s";  
			FormulaData CP2t=IF(CLOSE >= MAX(Butt20,MAX(Butt21, Butt22)),1, IF(CLOSE <= MIN(Butt20, MIN(Butt21, Butt22)), 3, 2));CP2t.Name="CP2t"; 
	
			// Closeup and CloseDn split each bar by its close against the previous close; an
			// unchanged close counts as up. Every AA group uses this split to choose the up-bar or
			// down-bar style.
			FormulaData Closeup=CLOSE >= REF(CLOSE,1) ;  Closeup.Name="Closeup";
			FormulaData CloseDn=CLOSE <  REF(CLOSE,1) ;  CloseDn.Name="CloseDn";	
	
			// DALDARA values 1 to 20 pick one CP2 window. Only the branch whose DALDARA matches can return
			// STOCK, so for any other DALDARA this series is NaN on every bar. AA1 to AA6 split the
			// codes 3, 2 and 1 by whether the close rose or fell. A bar therefore gets one colour
			// from this group, and only when DALDARA is in 1..20.
			FormulaData AA1=IF(DALDARA == 1 & CP2a == 3 & Closeup,STOCK,
							IF(DALDARA == 2 & CP2b == 3 & Closeup,STOCK,
							IF(DALDARA == 3 & CP2c == 3 & Closeup,STOCK,
							IF(DALDARA == 4 & CP2d == 3 & Closeup,STOCK,
							IF(DALDARA == 5 & CP2e == 3 & Closeup,STOCK,
							IF(DALDARA == 6 & CP2f == 3 & Closeup,STOCK,
							IF(DALDARA == 7 & CP2g == 3 & Closeup,STOCK,
							IF(DALDARA == 8 & CP2h == 3 & Closeup,STOCK,
							IF(DALDARA == 9 & CP2i == 3 & Closeup,STOCK,
							IF(DALDARA == 10 & CP2j == 3 & Closeup,STOCK,
							IF(DALDARA == 11 & CP2k == 3 & Closeup,STOCK,
							IF(DALDARA == 12 & CP2l == 3 & Closeup,STOCK,
							IF(DALDARA == 13 & CP2m == 3 & Closeup,STOCK,
							IF(DALDARA == 14 & CP2n == 3 & Closeup,STOCK,
							IF(DALDARA == 15 & CP2o == 3 & Closeup,STOCK,
							IF(DALDARA == 16 & CP2p == 3 & Closeup,STOCK,
							IF(DALDARA == 17 & CP2q == 3 & Closeup,STOCK,
							IF(DALDARA == 18 & CP2r == 3 & Closeup,STOCK,
							IF(DALDARA == 19 & CP2s == 3 & Closeup,STOCK,
							IF(DALDARA == 20 & CP2t == 3 & Closeup,STOCK,double.NaN))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
							
			// Up bars (AA1, AA3, AA5) take a white brush with a coloured outline. Down bars (AA2,
			// AA4, AA6) take a brush in the outline colour. Code 3 is dark red, code 2 gold and
			// code 1 blue.
			FormulaData AA2=IF(DALDARA == 1 & CP2a == 3 & CloseDn,STOCK,
							IF(DALDARA == 2 & CP2b == 3 & CloseDn,STOCK,
							IF(DALDARA == 3 & CP2c == 3 & CloseDn,STOCK,
							IF(DALDARA == 4 & CP2d == 3 & CloseDn,STOCK,
							IF(DALDARA == 5 & CP2e == 3 & CloseDn,STOCK,
							IF(DALDARA == 6 & CP2f == 3 & CloseDn,STOCK,
							IF(DALDARA == 7 & CP2g == 3 & CloseDn,STOCK,
							IF(DALDARA == 8 & CP2h == 3 & CloseDn,STOCK,
							IF(DALDARA == 9 & CP2i == 3 & CloseDn,STOCK,
							IF(DALDARA == 10 & CP2j == 3 & CloseDn,STOCK,
							IF(DALDARA == 11 & CP2k == 3 & CloseDn,STOCK,
							IF(DALDARA == 12 & CP2l == 3 & CloseDn,STOCK,
							IF(DALDARA == 13 & CP2m == 3 & CloseDn,STOCK,
						    IF(DALDARA == 14 & CP2n == 3 & CloseDn,STOCK,
							IF(DALDARA == 15 & CP2o == 3 & CloseDn,STOCK,
							IF(DALDARA == 16 & CP2p == 3 & CloseDn,STOCK,
							IF(DALDARA == 17 & CP2q == 3 & CloseDn,STOCK,
							IF(DALDARA == 18 & CP2r == 3 & CloseDn,STOCK,
							IF(DALDARA == 19 & CP2s == 3 & CloseDn,STOCK,
							IF(DALDARA == 20 & CP2t == 3 & CloseDn,STOCK,double.NaN))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
							
			// For example, DALDARA 5 reads CP2e, which covers Butt5 to Butt7 with periods 15, 18
			// and 21. A close lying between those filters and above the previous close appears in
			// AA3 and in no other AA1 to AA6 series.
			FormulaData AA3=IF(DALDARA == 1 & CP2a == 2 & Closeup,STOCK,
							IF(DALDARA == 2 & CP2b == 2 & Closeup,STOCK,
							IF(DALDARA == 3 & CP2c == 2 & Closeup,STOCK,
							IF(DALDARA == 4 & CP2d == 2 & Closeup,STOCK,
							IF(DALDARA == 5 & CP2e == 2 & Closeup,STOCK,
							IF(DALDARA == 6 & CP2f == 2 & Closeup,STOCK,
							IF(DALDARA == 7 & CP2g == 2 & Closeup,STOCK,
							IF(DALDARA == 8 & CP2h == 2 & Closeup,STOCK,
							IF(DALDARA == 9 & CP2i == 2 & Closeup,STOCK,
							IF(DALDARA == 10 & CP2j == 2 & Closeup,STOCK,	
							IF(DALDARA == 11 & CP2k == 2 & Closeup,STOCK,
							IF(DALDARA == 12 & CP2l == 2 & Closeup,STOCK,
							IF(DALDARA == 13 & CP2m == 2 & Closeup,STOCK,
							IF(DALDARA == 14 & CP2n == 2 & Closeup,STOCK,
							IF(DALDARA == 15 & CP2o == 2 & Closeup,STOCK,
							IF(DALDARA == 16 & CP2p == 2 & Closeup,STOCK,
							IF(DALDARA == 17 & CP2q == 2 & Closeup,STOCK,
							IF(DALDARA == 18 & CP2r == 2 & Closeup,STOCK,
							IF(DALDARA == 19 & CP2s == 2 & Closeup,STOCK,
							IF(DALDARA == 20 & CP2t == 2 & Closeup,STOCK,double.NaN))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
							
			FormulaData AA4=IF(DALDARA == 1 & CP2a == 2 & CloseDn,STOCK,
							IF(DALDARA == 2 & CP2b == 2 & CloseDn,STOCK,										
							IF(DALDARA == 3 & CP2c == 2 & CloseDn,STOCK,
							IF(DALDARA == 4 & CP2d == 2 & CloseDn,STOCK,
							IF(DALDARA == 5 & CP2e == 2 & CloseDn,STOCK,
							IF(DALDARA == 6 & CP2f == 2 & CloseDn,STOCK,
							IF(DALDARA == 7 & CP2g == 2 & CloseDn,STOCK,
							IF(DALDARA == 8 & CP2h == 2 & CloseDn,STOCK,
							IF(DALDARA == 9 & CP2i == 2 & CloseDn,STOCK,
							IF(DALDARA == 10 & CP2j == 2 & CloseDn,STOCK,	
							IF(DALDARA == 11 & CP2k == 2 & CloseDn,STOCK,
							IF(DALDARA == 12 & CP2l == 2 & CloseDn,STOCK,
							IF(DALDARA == 13 & CP2m == 2 & CloseDn,STOCK,
							IF(DALDARA == 14 & CP2n == 2 & CloseDn,STOCK,
							IF(DALDARA == 15 & CP2o == 2 & CloseDn,STOCK,
							IF(DALDARA == 16 & CP2p == 2 & CloseDn,STOCK,
							IF(DALDARA == 17 & CP2q == 2 & CloseDn,STOCK,
							IF(DALDARA == 18 & CP2r == 2 & CloseDn,STOCK,
							IF(DALDARA == 19 & CP2s == 2 & CloseDn,STOCK,
							IF(DALDARA == 20 & CP2t == 2 & CloseDn,STOCK,double.NaN))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
							
			FormulaData AA5=IF(DALDARA == 1 & CP2a == 1 & Closeup,STOCK,
							IF(DALDARA == 2 & CP2b == 1 & Closeup,STOCK,
							IF(DALDARA == 3 & CP2c == 1 & Closeup,STOCK,
							IF(DALDARA == 4 & CP2d == 1 & Closeup,STOCK,
							IF(DALDARA == 5 & CP2e == 1 & Closeup,STOCK,
							IF(DALDARA == 6 & CP2f == 1 & Closeup,STOCK,
							IF(DALDARA == 7 & CP2g == 1 & Closeup,STOCK,
							IF(DALDARA == 8 & CP2h == 1 & Closeup,STOCK,
							IF(DALDARA == 9 & CP2i == 1 & Closeup,STOCK,
							IF(DALDARA == 10 & CP2j == 1 & Closeup,STOCK,	
							IF(DALDARA == 11 & CP2k == 1 & Closeup,STOCK,
							IF(DALDARA == 12 & CP2l == 1 & Closeup,STOCK,
							IF(DALDARA == 13 & CP2m == 1 & Closeup,STOCK,
							IF(DALDARA == 14 & CP2n == 1 & Closeup,STOCK,
							IF(DALDARA == 15 & CP2o == 1 & Closeup,STOCK,
							IF(DALDARA == 16 & CP2p == 1 & Closeup,STOCK,
							IF(DALDARA == 17 & CP2q == 1 & Closeup,STOCK,
							IF(DALDARA == 18 & CP2r == 1 & Closeup,STOCK,
							IF(DALDARA == 19 & CP2s == 1 & Closeup,STOCK,
							IF(DALDARA == 20 & CP2t == 1 & Closeup,STOCK,double.NaN))))))))))))))))))));AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
							
			FormulaData AA6=IF(DALDARA == 1 & CP2a == 1 & CloseDn,STOCK,
							IF(DALDARA == 2 & CP2b == 1 & CloseDn,STOCK,
							IF(DALDARA == 3 & CP2c == 1 & CloseDn,STOCK,
							IF(DALDARA == 4 & CP2d == 1 & CloseDn,STOCK,
							IF(DALDARA == 5 & CP2e == 1 & CloseDn,STOCK,
							IF(DALDARA == 6 & CP2f == 1 & CloseDn,STOCK,
							IF(DALDARA == 7 & CP2g == 1 & CloseDn,STOCK,
							IF(DALDARA == 8 & CP2h == 1 & CloseDn,STOCK,
							IF(DALDARA == 9 & CP2i == 1 & CloseDn,STOCK,
							IF(DALDARA == 10 & CP2j == 1 & CloseDn,STOCK,	
							IF(DALDARA == 11 & CP2k == 1 & CloseDn,STOCK,
							IF(DALDARA == 12 & CP2l == 1 & CloseDn,STOCK,
							IF(DALDARA == 13 & CP2m == 1 & CloseDn,STOCK,
							IF(DALDARA == 14 & CP2n == 1 & CloseDn,STOCK,
							IF(DALDARA == 15 & CP2o == 1 & CloseDn,STOCK,
							IF(DALDARA == 16 & CP2p == 1 & CloseDn,STOCK,
							IF(DALDARA == 17 & CP2q == 1 & CloseDn,STOCK,
							IF(DALDARA == 18 & CP2r == 1 & CloseDn,STOCK,
							IF(DALDARA == 19 & CP2s == 1 & CloseDn,STOCK,
							IF(DALDARA == 20 & CP2t == 1 & CloseDn,STOCK,double.NaN))))))))))))))))))));AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
						
							
			// DALDARA 21 colours bars against the pivot ribbon instead of the filters. Below PLmn is
			// red, at or above PLmx is blue, and between the two (or on PLmn) is gold. When DD
			// equals DD1, PLmn equals PLmx, so a close matching them takes the blue branch and no
			// gold bar is drawn.
			FormulaData AA7=IF(DALDARA == 21 & CLOSE <  PLmn  & Closeup ,STOCK,double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// For example, with DD 101 and DD1 100, a close of 99.5 that is below the previous
			// close falls in AA8 and is drawn as a filled red bar.
			FormulaData AA8=IF(DALDARA == 21 & CLOSE <  PLmn  & CloseDn ,STOCK,double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA9=IF(DALDARA == 21 & CLOSE >= PLmx  & Closeup ,STOCK,double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA10=IF(DALDARA == 21 & CLOSE>= PLmx  & CloseDn ,STOCK,double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// AA11 and AA12 need both bounds. With PLmn 100 and PLmx 101, a close of 100.4 lands
			// here.
			FormulaData AA11=IF(DALDARA == 21 & CLOSE >= PLmn  & CLOSE < PLmx  & Closeup ,STOCK,double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA12=IF(DALDARA == 21 & CLOSE >= PLmn  & CLOSE < PLmx  & CloseDn ,STOCK,double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 22 uses the same three-way split against Tenkan and Kijun through MnTK and MxTK.
			// DALDARA 0, the lowest value the parameter allows, matches no branch, so no bar is
			// coloured.
			FormulaData AA13=IF(DALDARA == 22 & CLOSE <  MnTK  & Closeup ,STOCK,double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// With Tenkan 105 and Kijun 103, a close of 102 is red, a close of 105 or more is
			// blue, and a close from 103 up to just under 105 is gold.
			FormulaData AA14=IF(DALDARA == 22 & CLOSE <  MnTK  & CloseDn ,STOCK,double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA15=IF(DALDARA == 22 & CLOSE >= MxTK  & Closeup ,STOCK,double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16=IF(DALDARA == 22 & CLOSE >= MxTK  & CloseDn ,STOCK,double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When Tenkan equals Kijun the gold range is empty, as it is on the pivot ribbon.
			FormulaData AA17=IF(DALDARA == 22 & CLOSE >= MnTK   & CLOSE <  MxTK  & Closeup ,STOCK,double.NaN);AA17.Name="AA17";AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA18=IF(DALDARA == 22 & CLOSE >= MnTK   & CLOSE <  MxTK  & CloseDn ,STOCK,double.NaN);AA18.Name="AA18";AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);SETTEXTVISIBLE(AA17,false);SETTEXTVISIBLE(AA18,false);
			
			// Only these forty-three series are output: the nine bands, the Tenkan and Kijun set
			// with its six fills, the pivot ribbon with its two fills, and the eighteen
			// coloured-bar series. MID, Base, A, TR, the edge series, the filters and the CP2
			// codes stay internal.
			return new FormulaPackage(new FormulaData[] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
														Tenkan,Kijun,Chikou,SenkouA,SenkouB,B1,R1,B2,R2,B3,R3,
														DD,DD1,WD,BDD,RDD,
					                                   	AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18 },"");
		}

		/// <summary>
		/// Display name given to the host, which differs from the class name.
		/// </summary>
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
