/*
 * Builds a chart overlay from bar data. A price blend chosen by TYPE1 feeds a fast-minus-slow EMA
 * difference (data1), and the sign of data1 picks between an upper and a lower ladder of seven
 * range-based stop levels, drawn with six filled bands between them. The overlay also draws a band
 * around a lagged typical-price average at two deviation multiples, and two lagged short pivot
 * averages with a fill between them. Bars are coloured by one of three state rules chosen by
 * DALDARA. Run assigns DataProvider first so that every series function afterwards reads the
 * supplied bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_AGET_Osc_w_Dev_Stop_BB60_PL_Dots : FormulaBase
	{


		/// <summary>
		/// Run reads these fields as the settings registered in the constructor under the matching
		/// upper-case names.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double TYPE1;
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		public DALDARA_HK_AGET_Osc_w_Dev_Stop_BB60_PL_Dots()
		{
			// N2's default of 17 against N1's 5 keeps the slow EMA longer than the fast one; the
			// listed combinations in Description follow the same N1/N2/N3 pattern.
			this.AddParam("N1","5","2","200","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("N2","17","3","400","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("N3","5","2","200","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("Type1","5","1","8","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("BBN","60","10","100","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("Pz1","1",".8","3","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("Pz2","2","1.8","4","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("TenkanPeriod","9","0","100","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("KijunPeriod","26","0","100","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("Chikou_Plt","0","0","1","",FormulaParamType.LOOKBACKPERIOD);
			this.AddParam("DALDARA","1","0","3","",FormulaParamType.LOOKBACKPERIOD);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// TYPE1 is tested by exact equality, so only 1 to 7 pick a specific blend and any
			// other value, such as 8 or 5.5, falls through to the four-price average; with the
			// default 5 the price is (open+close)/2.
			FormulaData Price = IF((TYPE1==1.0),OPEN,IF((TYPE1==2.0),HIGH,IF((TYPE1==3.0),LOW,IF((TYPE1==4.0),CLOSE,IF((TYPE1==5.0),((OPEN+CLOSE)/2.0),IF((TYPE1==6.0),((HIGH+LOW)/2.0),IF((TYPE1==7.0),((HIGH+LOW+CLOSE)/3.0),((OPEN+HIGH+LOW+CLOSE)/4.0))))))));
			Price.Name = "Price";	
			// Only the sign of data1 is used by the ladder, so a bar with EMA5 = 101 and EMA17 =
			// 100 gives data1 = 1 and selects the BLV side.
			FormulaData data1 = ( EMA(Price,N1) - EMA(Price,N2) );
			data1.Name = "data1";	
			// The signal line subtracts a simple MA from the slow EMA, not the fast EMA, so it is
			// not a plain smoothing of data1. It is only compared with data1 in DALDARA mode 1.
			FormulaData data2 = EMA((MA(Price,N1) - EMA(Price,N2)),N3);
			data2.Name = "data2";
			data2.SetAttrs("colorBlue");	
			// AVTR is the 20-bar mean of the two-bar range (highest high minus lowest low over the
			// current and previous bar), and SD is the standard deviation of that same range.
			FormulaData AVTR = MA((HHV(H,2.0) - LLV(L,2.0)),20);
			AVTR.Name = "AVTR";	
			FormulaData SD = STD((HHV(H,2.0) - LLV(L,2.0)),20);
			SD.Name = "SD";	
			// Each BLV level is the 20-bar highest of high minus AVTR shifted by a multiple of SD,
			// and each BrV level mirrors it from the low; with H = 110, AVTR = 4 and SD = 1 the
			// per-bar BLV7..BLV1 inputs are 103 through 109, so BLV7 is the farthest below price
			// and BLV1 the nearest.
			FormulaData BLV7 = HHV((H - AVTR - 3.0*SD),20);
			BLV7.Name = "BLV7";	
			FormulaData BrV7 = LLV((L + AVTR + 3.0*SD),20);
			BrV7.Name = "BrV7";	
			FormulaData BLV6 = HHV((H - AVTR - 2.0*SD),20);
			BLV6.Name = "BLV6";	
			FormulaData BrV6 = LLV((L + AVTR + 2.0*SD),20);
			BrV6.Name = "BrV6";	
			FormulaData BLV5 = HHV((H - AVTR - SD),20);
			BLV5.Name = "BLV5";	
			FormulaData BrV5 = LLV((L + AVTR + SD),20);
			BrV5.Name = "BrV5";	
			FormulaData BLV4 = HHV((H - AVTR),20);
			BLV4.Name = "BLV4";	
			FormulaData BrV4 = LLV((L + AVTR),20);
			BrV4.Name = "BrV4";	
			FormulaData BLV3 = HHV((H - AVTR + SD),20);
			BLV3.Name = "BLV3";	
			FormulaData BrV3 = LLV((L + AVTR - SD),20);
			BrV3.Name = "BrV3";	
			FormulaData BLV2 = HHV((H - AVTR + 2.0*SD),20);
			BLV2.Name = "BLV2";	
			FormulaData BrV2 = LLV((L + AVTR - 2.0*SD),20);
			BrV2.Name = "BrV2";	
			FormulaData BLV1 = HHV((H - AVTR + 3.0*SD),20);
			BLV1.Name = "BLV1";	
			FormulaData BrV1 = LLV((L + AVTR - 3.0*SD),20);
			BrV1.Name = "BrV1";	
			// All seven Val lines switch sides on the same data1 test, so the whole ladder flips
			// from the BLV set to the BrV set on the bar where data1 turns negative, and a zero
			// value counts as the BLV side.
			FormulaData Val7 = IF(((data1 >= 0)),BLV7,BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");	
			FormulaData Val6 = IF(((data1 >= 0)),BLV6,BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");	
			FormulaData Val5 = IF(((data1 >= 0)),BLV5,BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");	
			FormulaData Val4 = IF(((data1 >= 0)),BLV4,BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");	
			FormulaData Val3 = IF(((data1 >= 0)),BLV3,BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");	
			FormulaData Val2 = IF(((data1 >= 0)),BLV2,BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");	
			FormulaData Val1 = IF(((data1 >= 0)),BLV1,BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");	
			// The constant 1.0 condition fills every bar between each adjacent pair of Val lines,
			// giving six fills for seven lines.
			FormulaData Filla1 = FILLRGN(1.0,Val1,Val2);
			Filla1.SetAttrs("Brush#45FFD700");	
			FormulaData Filla2 = FILLRGN(1.0,Val2,Val3);
			Filla2.SetAttrs("Brush#55ADFF2F");	
			FormulaData Filla3 = FILLRGN(1.0,Val3,Val4);
			Filla3.SetAttrs("Brush#35008000");	
			FormulaData Filla4 = FILLRGN(1.0,Val4,Val5);
			Filla4.SetAttrs("Brush#30FF0000");	
			FormulaData Filla5 = FILLRGN(1.0,Val5,Val6);
			Filla5.SetAttrs("Brush#2000FFFF");	
			FormulaData Filla6 = FILLRGN(1.0,Val6,Val7);
			Filla6.SetAttrs("Brush#30D3D3D3");	
			// REF by one bar makes MID use the average up to the previous bar, while STDP below is
			// not shifted and includes the current close; with MID = 100, STDP = 2, PZ1 = 1 and
			// PZ2 = 2 the lines are HL 102, LL 98, HL2 104 and LL2 96.
			FormulaData MID = REF(MA(((H + L + C)/3.0),BBN),1.0);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");	
			FormulaData HL = (MID + (PZ1*STDP(CLOSE,BBN)));
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");	
			FormulaData LL = (MID - (PZ1*STDP(CLOSE,BBN)));
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");	
			FormulaData HL2 = (MID + (PZ2*STDP(CLOSE,BBN)));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");	
			FormulaData LL2 = (MID - (PZ2*STDP(CLOSE,BBN)));
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID,false);	
			SETTEXTVISIBLE(HL,false);	
			SETTEXTVISIBLE(LL,false);	
			SETTEXTVISIBLE(HL2,false);	
			SETTEXTVISIBLE(LL2,false);	
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// periods.
			FormulaData Tenkan = ((HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2.0);
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");	
			FormulaData Kijun = ((HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2.0);
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");	
			FormulaData Chikou = IF((CHIKOU_PLT == 0.0),double.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");	
			// MnTK and MxTK order Tenkan and Kijun so that mode 3 can test the close against a
			// lower and an upper bound without caring which line is on top.
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";	
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";	
			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";	
			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";	
			FormulaData SenkouA = REF(((Tenkan + Kijun)/2.0),KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");	
			FormulaData SenkouB = REF(((HHV(H,(2.0*KIJUNPERIOD)) + LLV(L,(2.0*KIJUNPERIOD)))/2.0),KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");	
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";	
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";	
			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";	
			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";	
			// DD is the previous bar's three-bar typical-price average and DD1 is DD one bar
			// earlier, so PLmx and PLmn bracket the last two values of that average for mode 2.
			FormulaData DD = REF(MA(((H + L + C)/3.0),3.0),1.0);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");	
			FormulaData DD1 = REF(DD,1.0);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");	
			FormulaData WD = REF(MA(((H + L + C)/3.0),15.0),1.0);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");	
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";	
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);	
			SETTEXTVISIBLE(DD1,false);	
			SETTEXTVISIBLE(WD,false);	
			// FillA covers bars where DD rose above DD1 and FillB bars where it fell below; on
			// bars where the two are equal neither fill is drawn.
			FormulaData FillA = FILLRGN((DD > DD1),DD,DD1);
			FillA.SetAttrs("Brush#5000FF00");	
			FormulaData FillB = FILLRGN((DD < DD1),DD,DD1);
			FillB.SetAttrs("Brush#80008000");	
			// An unchanged close counts as up, so Closeup and CloseDn never both hold on the same
			// bar.
			FormulaData Closeup = (CLOSE >= REF(CLOSE,1.0));
			Closeup.Name = "Closeup";	
			FormulaData CloseDn = (CLOSE < REF(CLOSE,1.0));
			CloseDn.Name = "CloseDn";	
			// Each DALDARA mode enables its own group of bar series, and DALDARA 0 turns all bar colouring
			// off. Within a mode, a white brush marks an up close and a solid brush marks a down
			// close, while the colour shows the state.
			FormulaData AA1 = IF(((DALDARA == 1.0) & (data1 < data2) & Closeup),STOCK,double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");	
			FormulaData AA2 = IF(((DALDARA == 1.0) & (data1 < data2) & CloseDn),STOCK,double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");	
			FormulaData AA3 = IF(((DALDARA == 1.0) & (data1 >= data2) & Closeup),STOCK,double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");	
			FormulaData AA4 = IF(((DALDARA == 1.0) & (data1 >= data2) & CloseDn),STOCK,double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");	
			// In mode 2, red means the close is below both pivot averages, blue means at or above
			// both, and gold means between them (or on PLmn).
			FormulaData AA5 = IF(((DALDARA == 2.0) & (CLOSE < PLmn) & Closeup),STOCK,double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");	
			FormulaData AA6 = IF(((DALDARA == 2.0) & (CLOSE < PLmn) & CloseDn),STOCK,double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");	
			FormulaData AA7 = IF(((DALDARA == 2.0) & (CLOSE >= PLmx) & Closeup),STOCK,double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");	
			FormulaData AA8 = IF(((DALDARA == 2.0) & (CLOSE >= PLmx) & CloseDn),STOCK,double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");	
			FormulaData AA9 = IF((((DALDARA == 2.0) & (CLOSE >= PLmn)) & (CLOSE < PLmx) & Closeup),STOCK,double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");	
			FormulaData AA10 = IF((((DALDARA == 2.0) & (CLOSE >= PLmn)) & (CLOSE < PLmx) & CloseDn),STOCK,double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");	
			// Mode 3 repeats the mode 2 rule with MnTK and MxTK as the bounds; with Tenkan 100,
			// Kijun 102 and a close of 101 the bar falls in the gold pair.
			FormulaData AA11 = IF(((DALDARA == 3.0) & (CLOSE < MnTK) & Closeup),STOCK,double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");	
			FormulaData AA12 = IF(((DALDARA == 3.0) & (CLOSE < MnTK) & CloseDn),STOCK,double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");	
			FormulaData AA13 = IF(((DALDARA == 3.0) & (CLOSE >= MxTK) & Closeup),STOCK,double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");	
			FormulaData AA14 = IF(((DALDARA == 3.0) & (CLOSE >= MxTK) & CloseDn),STOCK,double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");	
			FormulaData AA15 = IF((((DALDARA == 3.0) & (CLOSE >= MnTK)) & (CLOSE < MxTK) & Closeup),STOCK,double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");	
			FormulaData AA16 = IF((((DALDARA == 3.0) & (CLOSE >= MnTK)) & (CLOSE < MxTK) & CloseDn),STOCK,double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
			SETTEXTVISIBLE(Val7,false);	
			SETTEXTVISIBLE(Val6,false);	
			SETTEXTVISIBLE(Val5,false);	
			SETTEXTVISIBLE(Val4,false);	
			SETTEXTVISIBLE(Val3,false);	
			SETTEXTVISIBLE(Val2,false);	
			SETTEXTVISIBLE(Val1,false);	


			// The package holds the ladder lines, their fills, the MID band lines, the pivot lines
			// and their fills, then all sixteen bar series; intermediate series such as Price,
			// data1 and AVTR are not returned.
			return new FormulaPackage(new FormulaData[]{Val7,Val6,Val5,Val4,Val3,Val2,Val1,Filla1,Filla2,Filla3,Filla4,Filla5,Filla6,MID,HL,LL,HL2,LL2,DD,DD1,WD,FillA,FillB,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
		}

		public override string LongName {
			get{
				return "Bands";
			}
		}

		public override string Description {
			get{
				// The text restates the price-blend rule used on the Price line and lists N1/N2/N3
				// triples as suggested settings.
				return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
			}
		}
	}
}
