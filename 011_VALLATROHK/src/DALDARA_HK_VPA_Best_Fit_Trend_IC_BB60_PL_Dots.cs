/*
 * Builds one chart overlay from high, low and close data: a band around a shifted typical-price
 * average, Ichimoku lines with shaded regions, a short typical-price ribbon, and price bars
 * recoloured by a trend score. Run derives every series from the data provider, names and styles
 * each one, then returns them together in one package. The trend score BFT, the ribbon envelope
 * and the Tenkan/Kijun envelope feed the bar colouring. The DALDARA field picks one of six
 * colouring rules, so only that rule's series can hold values. Helper series such as MnTK, MxSAB,
 * PLmx and PLmn feed conditions and fills but are not returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula whose seven public fields hold the parameter values that Run reads, each
    /// registered in the constructor under a matching name.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_VPA_Best_Fit_Trend_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {

        /// <summary>
        /// Look-back length shared by the band's moving average and its standard deviation.
        /// </summary>
        public  double BBN;
        /// <summary>
        /// Multipliers for the inner (PZ1) and outer (PZ2) band, in standard deviations.
        /// </summary>
        public  double PZ1;
        public  double PZ2;
        public  double TENKANPERIOD;
        public  double KIJUNPERIOD;
        public  double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode: 1 to 4 colour by BFT, 5 by the DD ribbon and 6 by Tenkan/Kijun.
        /// </summary>
        public  double DALDARA;
        
        public DALDARA_HK_VPA_Best_Fit_Trend_IC_BB60_PL_Dots() : base()
        {
            // In each call, the three numbers read as default, low and high, since every first
            // value lies between the other two.
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("Pz1", "1", ".8", "3", "");
            this.AddParam("Pz2", "2", "1.8", "4", "");
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            // A value of 0 leaves Chikou as all NaN, so it is hidden by default.
            this.AddParam("Chikou_Plt", "0", "0", "1", "");
            this.AddParam("DALDARA", "1", "0", "6", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because every series below is derived from
			// price data.
			this.DataProvider = DP;

			// Midpoint of the highest high and the lowest low over the period; a 9-bar high of 110
			// and low of 90 give 100.
			var BL = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			var BR = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			// Typical price (H+L+C)/3, averaged over BBN bars and shifted one bar back by REF.
			var Mid= REF(MA((H + L + C)/3,BBN),1);
			// The deviation uses the unshifted close. With Mid 100, deviation 2, PZ1 1 and PZ2 2,
			// the bands are 102/98 and 104/96.
			var HL =Mid +PZ1*STDP(CLOSE,BBN);
			var LL =Mid -PZ1*STDP(CLOSE,BBN);
			var HL2=Mid +PZ2*STDP(CLOSE,BBN);
			var LL2=Mid -PZ2*STDP(CLOSE,BBN);
			// The condition is a plain C# bool, so one branch applies to the whole series. The
			// non-zero branch shifts the close by a negative Kijun period.
			var CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));

			Mid.Name ="MID";
			Mid.SetAttrs("Width3,ColorBlue");

			HL.Name ="HL";
			HL.SetAttrs("Width2,ColorBlack");

			LL.Name ="LL";
			LL.SetAttrs("Width2,ColorBlack");

			HL2.Name ="HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			LL2.Name ="LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(Mid ,false);
			SETTEXTVISIBLE(HL ,false);
			SETTEXTVISIBLE(LL ,false);
			SETTEXTVISIBLE(HL2 ,false);
			SETTEXTVISIBLE(LL2 ,false);

			//Ichimoku Clouds
			var Tenkan =BL;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			var Kijun =BR;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			var Chikou =CHIKOU;
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// Lower and upper of Tenkan and Kijun per bar; used by the g and d fills and by mode
			// 6.
			var MnTK =MIN(new FormulaData[] {Tenkan, Kijun});
			MnTK.Name = "MnTK";

			var MxTK =MAX(new FormulaData[] {Tenkan, Kijun});
			MxTK.Name = "MxTK";

			var BLTK=(Tenkan >= Kijun);
			BLTK.Name="BLTK";
			var BRTK=(Tenkan <  Kijun);
			BRTK.Name="BRTK";

			// Average of Tenkan and Kijun, shifted by the Kijun period.
			var SenkouA =REF((Tenkan + Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// Uses twice the Kijun period, 52 bars at the default of 26, then shifts by the Kijun
			// period like SenkouA.
			var SenkouB =REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			var MnSAB =MIN(new FormulaData[] {SenkouA, SenkouB});
			MnSAB.Name = "MnSAB";

			var MxSAB =MAX(new FormulaData[] {SenkouA, SenkouB});
			MxSAB.Name = "MxSAB";

			var BLSAB=(SenkouA >= SenkouB);
			BLSAB.Name="BLSAB";
			var BRSAB=(SenkouA <  SenkouB);
			BRSAB.Name="BRSAB";

			// Shades between the pair and the cloud only where both Tenkan and Kijun are above the
			// cloud; d does the same where both are below it.
			var g =FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			g.SetAttrs("Brush#307FFF00");

			var d =FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			d.SetAttrs("Brush#30F4A460");

			// f and h share the same two bounds and split on which Senkou line is higher, so each
			// bar takes at most one colour. Equal values take none.
			var f =FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			f.SetAttrs("Brush#300000FF");

			var h = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			h.SetAttrs("Brush#30FF0000");

			var j =FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			j.SetAttrs("Brush#3500FFFF");

			var l =FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			l.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan ,false);
			SETTEXTVISIBLE(Kijun ,false);
			SETTEXTVISIBLE(Chikou ,false);
			SETTEXTVISIBLE(SenkouA ,false);
			SETTEXTVISIBLE(SenkouB ,false);

			//Plot DD

			var DD =REF(MA((H+L+C)/3,3),1);
			var DD1 =REF(DD,1);
			// Per-bar envelope of DD and DD1, used only by the mode 5 conditions.
			var PLmx =MAX(new FormulaData[] {DD, DD1});
			var PLmn =MIN(new FormulaData[] {DD, DD1});
			var WD =REF(MA((H+L+C)/3,15),1);

			DD.Name ="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			DD1.Name ="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			WD.Name ="WD";
			WD.SetAttrs("Width3,ColorRed");

			PLmx.Name ="PLmx";

			PLmn.Name ="PLmn";

			SETTEXTVISIBLE(DD ,false);
			SETTEXTVISIBLE(DD1 ,false);
			SETTEXTVISIBLE(WD ,false);

			// j2 shades a rising ribbon and l2 a falling one; bars where DD equals DD1 stay
			// unshaded.
			var j2 =FILLRGN((DD > DD1), DD, DD1);
			j2.SetAttrs("Brush#5000FF00");

			var l2 =FILLRGN((DD < DD1), DD, DD1);
			l2.SetAttrs("Brush#80008000");

			//VPA BEST FIT TREND IC

			/*Variable Definition And Value*/
			var BFTMAF =SMA(CLOSE,3);
			var BFTMALF =SMA(CLOSE,10);
			var BFTMASF =SMA(CLOSE,40);
			var BFTSF =SMA(BFTMAF,5);
			var BFTSLF =SMA(BFTMALF,5);
			var BFTSSF =SMA(BFTMASF,5);
			var _FBestFit_ =BFTMAF/BFTSF;
			var _SBestFit_ =BFTMALF/BFTSLF;
			var _TBestFit_ =BFTMASF/BFTSSF;
			// A ratio above 1 means the average is above its smoothing; each flag is 1 or 0.
			var Con1 =IF((_FBestFit_ > 1), 1, 0);
			var Con2 =IF((_SBestFit_ > 1), 1, 0);
			var Con3 =IF((_TBestFit_ > 1), 1, 0);
			// The eight patterns cover all eight flag combinations once each, so exactly one term
			// is non-zero and BFT is its value.
			var P4 =IF(Con1==1 & Con2==1 & Con3==1, 4, 0);
			var M4 =IF(Con1==0 & Con2==0 & Con3==0, -4, 0);
			var P3 =IF(Con1==0 & Con2==1 & Con3==1, 3, 0);
			var M3 =IF(Con1==1 & Con2==0 & Con3==0, -3, 0);
			var P2 =IF(Con1==1 & Con2==0 & Con3==1, 2, 0);
			var M2 =IF(Con1==0 & Con2==1 & Con3==0, -2, 0);
			var P1 =IF(Con1==1 & Con2==1 & Con3==0, 1, 0);
			var M1 =IF(Con1==0 & Con2==0 & Con3==1, -1, 0);
			// Example: flags 1,0,1 match P2 alone, so BFT is 2. All three up give 4 and all three
			// down give -4.
			var BFT =P4+M4+P2+P1+M1+P3+M2+M3;
			// A close equal to the previous one counts as up.
			var CloseUp =(CLOSE >= REF(CLOSE, 1));
			var CloseDn =(CLOSE < REF(CLOSE, 1));

			BFTMAF.Name="MAa";
			BFTMALF.Name="MAb";
			BFTMASF.Name="MAc";
			BFTSF.Name="SMDS";
			BFTSLF.Name="SMDM";
			BFTSSF.Name="SMDL";
			_FBestFit_.Name="BFTS";
			_SBestFit_.Name="BFTM";
			_TBestFit_.Name="BFTL";
			Con1.Name="Con1";
			Con2.Name="Con2";
			Con3.Name="Con3";
			P4.Name="P4";
			M4.Name="M4";
			P3.Name="P3";
			M3.Name="M3";
			P2.Name="P2";
			M2.Name="M2";
			P1.Name="P1";
			M1.Name="M1";

			CloseUp.Name="Closeup";
			CloseDn.Name="CloseDn";
			BFT.Name="BFT";

			BFT.SetAttrs("width2,ColorBlack");

			// Within one DALDARA mode, the up/down close flags split the bars so that at most one
			// series draws each bar. A value of NaN leaves the bar undrawn. DALDARA values outside
			// 1..6 draw no coloured bars.
			var AA1 =IF(DALDARA == 1 & BFT >0 & CloseUp, STOCK, double.NaN);
			// Mode 1 splits at zero. Since no flag pattern totals zero, every scored bar is
			// coloured blue or red.
			var AA2 =IF(DALDARA == 1 & BFT >0 & CloseDn, STOCK, double.NaN);
			var AA3 =IF(DALDARA == 1 & BFT <0 & CloseUp, STOCK, double.NaN);
			var AA4 =IF(DALDARA == 1 & BFT <0 & CloseDn, STOCK, double.NaN);

			// Modes 2 to 4 use thresholds 1, 2 and 3. Scores within the threshold, either side of
			// zero, are drawn gold.
			var AA5 =IF(DALDARA == 2 & BFT >1 & CloseUp, STOCK, double.NaN);
			var AA6 =IF(DALDARA == 2 & BFT >1 & CloseDn, STOCK, double.NaN);
			var AA7 =IF(DALDARA == 2 & BFT <-1 & CloseUp, STOCK, double.NaN);
			var AA8 =IF(DALDARA == 2 & BFT <-1 & CloseDn, STOCK, double.NaN);
			var AA9 =IF(DALDARA == 2 & NOT(BFT >1 | BFT <-1) & CloseUp, STOCK, double.NaN);
			var AA10=IF(DALDARA == 2 & NOT(BFT >1 | BFT <-1) & CloseDn, STOCK, double.NaN);

			// Example: BFT of 2 is not above 2, so mode 3 draws it gold, while mode 2 draws it
			// blue.
			var AA11=IF(DALDARA == 3 & BFT >2 & CloseUp, STOCK, double.NaN);
			var AA12=IF(DALDARA == 3 & BFT >2 & CloseDn, STOCK, double.NaN);
			var AA13=IF(DALDARA == 3 & BFT <-2 & CloseUp, STOCK, double.NaN);
			var AA14=IF(DALDARA == 3 & BFT <-2 & CloseDn, STOCK, double.NaN);
			var AA15=IF(DALDARA == 3 & NOT(BFT >2 | BFT <-2) & CloseUp, STOCK, double.NaN);
			var AA16=IF(DALDARA == 3 & NOT(BFT >2 | BFT <-2) & CloseDn, STOCK, double.NaN);

			// Only the extreme scores of 4 and -4 pass these thresholds; every other score is
			// gold.
			var AA17=IF(DALDARA == 4 & BFT >3 & CloseUp, STOCK, double.NaN);
			var AA18=IF(DALDARA == 4 & BFT >3 & CloseDn, STOCK, double.NaN);
			var AA19=IF(DALDARA == 4 & BFT <-3 & CloseUp, STOCK, double.NaN);
			var AA20=IF(DALDARA == 4 & BFT <-3 & CloseDn, STOCK, double.NaN);
			var AA21=IF(DALDARA == 4 & NOT(BFT >3 | BFT <-3) & CloseUp, STOCK, double.NaN);
			var AA22=IF(DALDARA == 4 & NOT(BFT >3 | BFT <-3) & CloseDn, STOCK, double.NaN);

			// A close exactly on PLmn, below PLmx, is gold.
			var AA23=IF(DALDARA == 5 & CLOSE < PLmn & CloseUp, STOCK, double.NaN);/*ONLY!!! SHOW BELOW MIN OF PL DESC, Anti*/
			var AA24=IF(DALDARA == 5 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			// The >= here and the < in the rows above leave no gap. Every bar falls into exactly
			// one of the three close ranges.
			var AA25=IF(DALDARA == 5 & CLOSE >= PLmx & CloseUp,STOCK, double.NaN);/*ONLY!!! SHOW ABOVE MAX OF PL DESC, Dots*/
			var AA26=IF(DALDARA == 5 & CLOSE >= PLmx & CloseDn,STOCK, double.NaN);
			var AA27=IF(DALDARA == 5 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp, STOCK, double.NaN);	/*ONLY!!! SHOW INSIDE OF PL DESC (unclean Dots) */
			var AA28=IF(DALDARA == 5 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);

			// This has the same rule as mode 5. A close exactly on MnTK, below MxTK, is gold.
			var AA29=IF(DALDARA == 6 & CLOSE < MnTK & CloseUp, STOCK, double.NaN);/*ONLY!!! SHOW BELOW MIN of TENKAN Kijun, */
			var AA30=IF(DALDARA == 6 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			var AA31=IF(DALDARA == 6 & CLOSE >= MxTK & CloseUp,STOCK, double.NaN);/*ONLY!!! SHOW ABOVE MAX OF TENKAN Kijun, */
			var AA32=IF(DALDARA == 6 & CLOSE >= MxTK & CloseDn,STOCK, double.NaN);
			var AA33=IF(DALDARA == 6 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp, STOCK, double.NaN);	/*ONLY!!! SHOW INSIDE OF TENKAN Kijun, */
			var AA34=IF(DALDARA == 6 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);

			AA1.Name="AA1";
			AA2.Name="AA2";
			AA3.Name="AA3";
			AA4.Name="AA4";
			AA5.Name="AA5";
			AA6.Name="AA6";
			AA7.Name="AA7";
			AA8.Name="AA8";
			AA9.Name="AA9";
			AA10.Name="AA10";
			AA11.Name="AA11";
			AA12.Name="AA12";
			AA13.Name="AA13";
			AA14.Name="AA14";
			AA15.Name="AA15";
			AA16.Name="AA16";
			AA17.Name="AA17";
			AA18.Name="AA18";
			AA19.Name="AA19";
			AA20.Name="AA20";
			AA21.Name="AA21";
			AA22.Name="AA22";
			AA23.Name="AA23";
			AA24.Name="AA24";
			AA25.Name="AA25";
			AA26.Name="AA26";
			AA27.Name="AA27";
			AA28.Name="AA28";
			AA29.Name="AA29";
			AA30.Name="AA30";
			AA31.Name="AA31";
			AA32.Name="AA32";
			AA33.Name="AA33";
			AA34.Name="AA34";

			// In every mode, a bar with an up close gets a white brush with a coloured outline,
			// and a bar with a down close is filled in that colour. Blue marks the upper side, red
			// the lower and gold the middle.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA32.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			SETTEXTVISIBLE(AA1 ,false);
			SETTEXTVISIBLE(AA2 ,false);
			SETTEXTVISIBLE(AA3 ,false);
			SETTEXTVISIBLE(AA4 ,false);
			SETTEXTVISIBLE(AA5 ,false);
			SETTEXTVISIBLE(AA6 ,false);
			SETTEXTVISIBLE(AA7 ,false);
			SETTEXTVISIBLE(AA8 ,false);
			SETTEXTVISIBLE(AA9 ,false);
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
			SETTEXTVISIBLE(AA27,false);
			SETTEXTVISIBLE(AA28,false);
			SETTEXTVISIBLE(AA29,false);
			SETTEXTVISIBLE(AA30,false);
			SETTEXTVISIBLE(AA31,false);
			SETTEXTVISIBLE(AA32,false);
			SETTEXTVISIBLE(AA33,false);
			SETTEXTVISIBLE(AA34,false);
			SETTEXTVISIBLE(AA22,false);


            // The returned list holds the drawn series only. BFT is included as a line, and the
            // helper series and flags stay internal.
            return new FormulaPackage
            (
                new FormulaData[] {
                Mid,HL,LL,HL2,LL2,
                Tenkan,Kijun,Chikou,SenkouA,SenkouB,
				g,d,f,h,j,l,
				DD,DD1,WD,j2,l2,
				BFT,
				AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28,AA29,AA30,AA31,AA32,AA33,AA34
                }, ""
            );
        }


        public override string LongName
        {
            // Display name shown for the formula; Description stays empty.
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
