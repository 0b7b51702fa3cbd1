/*
 * Draws a chart overlay from one price and volume feed. It builds volatility bands, Ichimoku lines
 * with filled clouds, a short-term price channel and twenty volume zone oscillators, each
 * oscillator reduced to a 0/1 flag. The DALDARA parameter then picks one rule that recolours each
 * bar as a MONOSTOCK series, and Run returns all plots in one package. Every series is derived
 * within a single Run call from the provider it receives. The only state carried between calls is
 * the parameter fields.
 */
namespace VALLATRO.HK
{
    using System;
    using System.Drawing;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// Chart indicator that draws volatility bands, an Ichimoku cloud, a short-term price cloud and
	/// twenty volume zone oscillator flags, then colours bars by the signal mode chosen in DALDARA.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_VZO_4_Thru_80_IC_BB60_PL_Dots : FormulaBase 
    {
       
        /// <summary>
        /// Run reads these fields; the constructor registers parameters whose names match them
        /// apart from case. BBN is the window for both the typical-price mean and the close's
        /// population standard deviation.
        /// </summary>
        public double BBN;
        /// <summary>
        /// P1 and P2 scale the standard deviation for the inner and outer bands.
        /// </summary>
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than 0 turns the Chikou series on.
        /// </summary>
        public double CHIKOU_PLT;  //Chikou Span Plot: 0=Off, 1=On	
		public double DALDARA;       
       
        public DALDARA_HK_OB20_VZO_4_Thru_80_IC_BB60_PL_Dots()
        {     
            // BBN feeds MA and STDP together, so changing it widens both the centre line's
            // smoothing and the band width at once.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            // TenkanPeriod and KijunPeriod set the look-back windows. KijunPeriod is also reused
            // as the forward shift of both Senkou lines and, negated, as the Chikou offset.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);		
			// DALDARA picks the bar colouring mode. 1 is the Total trend, 2 to 21 use one oscillator
			// flag (A1 to A20), 22 is the price zone and 23 is the Tenkan/Kijun zone. Any other
			// value, including the default range floor 0, leaves every AA series NaN, so no bars
			// are coloured.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);		
        }
       
        //Evaluates the formula. This method is called when the formula is to be evaluated. Results must be returned
        //via the FormulaPackage object.
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This stays the first step, ahead of every use of H, L, C, V and the indicator
            // functions below.
            this.DataProvider = DP;
      
            // The mean of the typical price (H+L+C)/3 over BBN bars, taken one bar back, so the
            // current bar's prices do not move the centre line.
            FormulaData MID = REF(MA((H+L+C)/3, BBN),1);
	        MID.Name = "MID"; 
	        MID.SetAttrs("Width3,ColorBlue");
	        // The bands add and subtract multiples of STDP(CLOSE, BBN) around MID. For example,
	        // MID 100, STDP 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
	        FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
	        HL.Name = "HL"; 
	        HL.SetAttrs("Width2,ColorBlack");
	        FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
	        LL.Name = "LL";
	        LL.SetAttrs("Width2,ColorBlack");
	        FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
	        HL2.Name = "HL2";
	        HL2.SetAttrs("Width2,ColorBlack");
	        FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
	        LL2.Name = "LL2";
	        LL2.SetAttrs("Width2,ColorBlack");
	        SETTEXTVISIBLE(MID, false);
	        SETTEXTVISIBLE(HL, false);
	        SETTEXTVISIBLE (LL, false);
	        SETTEXTVISIBLE (HL2, false);
	        SETTEXTVISIBLE (LL2, false);
	
	        // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
	        // highest high of 110 and a lowest low of 100 give 105.
	        FormulaData Tenkan= (HHV(H, TENKANPERIOD)+LLV( L, TENKANPERIOD))/2;
	        Tenkan.Name = "Tenkan";
	        Tenkan.SetAttrs("ColorCyan");
	        FormulaData Kijun= (HHV(H, KIJUNPERIOD) + LLV( L, KIJUNPERIOD))/2;
	        Kijun.Name = "Kijun";
	        Kijun.SetAttrs("ColorMagenta");
	
	        // When CHIKOU_PLT is 0 every value is NaN and nothing is drawn. Otherwise the close is
	        // read with REF at minus KijunPeriod, the opposite sign to the Senkou shifts.
	        FormulaData Chikou= IF(CHIKOU_PLT == 0, double.NaN, REF( C, -KIJUNPERIOD));//Optional
	        Chikou.Name = "Chikou";
	        Chikou.SetAttrs("ColorBlack");
	
	        //Cloud Filling
	        FormulaData MnTK = MIN(new FormulaData[]{Tenkan, Kijun});
	        // MnTK and MxTK are the per-bar lower and upper of Tenkan and Kijun. They bound the
	        // Kumo and Kumo2 fills and the three zones of mode 23.
	        MnTK.Name = "MnTK";
	        FormulaData MxTK = MAX(new FormulaData[]{Tenkan, Kijun});
	        MxTK.Name = "MxTK";
	
	        FormulaData BLTK = Tenkan >= Kijun; //Debug Boolean
	        BLTK.Name = "BLTK";
	        FormulaData BRTK = Tenkan < Kijun; //Debug Boolean
	        BRTK.Name = "BRTK";
	
	        // Create senkouA and senkouB values
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2,KIJUNPERIOD);
	        SenkouA.Name = "SenkouA";
	        SenkouA.SetAttrs("colorBlue");
	        // Uses a window of twice KijunPeriod, 52 bars at the default of 26, and the same
	        // KIJUNPERIOD shift as SenkouA.
	        FormulaData SenkouB = REF(( HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);	    
	        SenkouB.Name = "SenkouB";
	        SenkouB.SetAttrs("Colorred");
	
	        // MnSAB and MxSAB are the per-bar bounds of the Senkou cloud, compared against the
	        // Tenkan/Kijun pair in the first two fills.
	        FormulaData MnSAB = MIN(new FormulaData[]{SenkouA, SenkouB});
	        MnSAB.Name = "MnSAB";
	        FormulaData MxSAB = MAX(new FormulaData[]{SenkouA, SenkouB});
	        MxSAB.Name = "MxSAB";
	
	        FormulaData BLSAB = SenkouA >= SenkouB; //Debug Boolean
	        BLSAB.Name = "BLSAB";
	        FormulaData BRSAB = SenkouA < SenkouB; //Debug Boolean
	        BRSAB.Name = "BRSAB";
	
	        //Fill Cloud with Color
	
	        //Kumo Fill
	        FormulaData Kumo = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
	        Kumo.SetAttrs("Brush#307FFF00");
	        FormulaData Kumo2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
	        Kumo2.SetAttrs("Brush#30F4A460");
	        // Kumo3 and Kumo4 take strict, opposite conditions, so on a bar where SenkouA equals
	        // SenkouB neither fills. Kumo5 and Kumo6 treat a Tenkan/Kijun tie the same way.
	        FormulaData Kumo3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
	        Kumo3.SetAttrs("Brush#300000FF");
	        FormulaData Kumo4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
	        Kumo4.SetAttrs("Brush#30FF0000");
	        FormulaData Kumo5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
	        Kumo5.SetAttrs("Brush#3500FFFF");
	        FormulaData Kumo6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
	        Kumo6.SetAttrs("Brush#30FF00FF");
			
	        SETTEXTVISIBLE(Tenkan, false);
	        SETTEXTVISIBLE(Kijun, false);
	        SETTEXTVISIBLE(Chikou, false);
	        SETTEXTVISIBLE(SenkouA, false);
	        SETTEXTVISIBLE(SenkouB, false);
			
			//Price Boundaries (PL orange blue cloud)
			FormulaData DD = REF(MA((H+L+C)/3,3),1);
	        DD.Name = "DD"; 
	        DD.SetAttrs("Width2,ColorDarkGreen");
	        FormulaData DD1 = REF(DD,1); 
	        DD1.Name = "DD1"; 
	        DD1.SetAttrs("Width2,ColorDarkGreen");
	        // WD is the 15-bar equivalent of DD. It is only plotted and takes part in no
	        // condition.
	        FormulaData WD = REF(MA((H+L+C)/3,15),1);
	        WD.Name = "WD"; 
	        WD.SetAttrs("Width3,ColorRed");
	                                      		
	        // PLmx and PLmn are the upper and lower of DD and DD1, and they set the three zones
	        // used by mode 22.
	        FormulaData PLmx = MAX(new FormulaData[]{DD, DD1});
	        PLmx.Name = "PLmx";
	        FormulaData PLmn = MIN(new FormulaData[]{DD, DD1});
	        PLmn.Name = "PLmn";
	
	        SETTEXTVISIBLE(DD, false);
	        SETTEXTVISIBLE(DD1, false);
	        SETTEXTVISIBLE (WD, false);
	
	        // PLtop fills while DD is rising and PLbot while it is falling. When DD equals DD1 the
	        // channel has zero width and neither fills.
	        FormulaData PLtop = FILLRGN((DD>DD1), DD, DD1);
	        PLtop.SetAttrs("Brush#5000FF00");
	        FormulaData PLbot = FILLRGN((DD<DD1), DD, DD1);
	        PLbot.SetAttrs("Brush#80008000");
		
			//Volume Zone Oscillator		
			FormulaData R = IF((C>REF(C,1)),V,(-V));
			R.Name = "R";
			// Each VZO is 100 times the EMA of signed volume over the EMA of volume with the same
			// period. Because the absolute value of R equals V on every bar, the ratio stays
			// within -100 to 100 as long as the volume average is positive.
			FormulaData  VZO1= 100 * ( EMA( R, 4) / EMA( V, 4)); 
			VZO1.Name = "VZO1";
			// The periods step by 4, so VZOn always uses period 4n. VZO5 uses 20, VZO20 uses 80.
			FormulaData  VZO2= 100 * ( EMA( R, 8) / EMA( V, 8)); 
			VZO2.Name = "VZO2";
			FormulaData  VZO3= 100 * ( EMA( R, 12) / EMA( V, 12)); 
			VZO3.Name = "VZO3";
			FormulaData  VZO4= 100 * ( EMA( R, 16) / EMA( V, 16)); 
			VZO4.Name = "VZO4";
			FormulaData  VZO5= 100 * ( EMA( R, 20) / EMA( V, 20)); 
			VZO5.Name = "VZO5";
			FormulaData  VZO6= 100 * ( EMA( R, 24) / EMA( V, 24)); 
			VZO6.Name = "VZO6";
			FormulaData  VZO7= 100 * ( EMA( R, 28) / EMA( V, 28)); 
			VZO7.Name = "VZO7";
			FormulaData  VZO8= 100 * ( EMA( R, 32) / EMA( V, 32)); 
			VZO8.Name = "VZO8";
			FormulaData  VZO9= 100 * ( EMA( R, 36) / EMA( V, 36)); 
			VZO9.Name = "VZO9";
			FormulaData  VZO10= 100 * ( EMA( R, 40) / EMA( V, 40)); 
			VZO10.Name = "VZO10";
			FormulaData  VZO11= 100 * ( EMA( R, 44) / EMA( V, 44)); 
			VZO11.Name = "VZO11";
			FormulaData  VZO12= 100 * ( EMA( R, 48) / EMA( V, 48)); 
			VZO12.Name = "VZO12";
			FormulaData  VZO13= 100 * ( EMA( R, 52) / EMA( V, 52)); 
			VZO13.Name = "VZO13";
			FormulaData  VZO14= 100 * ( EMA( R, 56) / EMA( V, 56)); 
			VZO14.Name = "VZO14";
			FormulaData  VZO15= 100 * ( EMA( R, 60) / EMA( V, 60)); 
			VZO15.Name = "VZO15";
			FormulaData  VZO16= 100 * ( EMA( R, 64) / EMA( V, 64)); 
			VZO16.Name = "VZO16";
			FormulaData  VZO17= 100 * ( EMA( R, 68) / EMA( V, 68)); 
			VZO17.Name = "VZO17";
			FormulaData  VZO18= 100 * ( EMA( R, 72) / EMA( V, 72)); 
			VZO18.Name = "VZO18";
			FormulaData  VZO19= 100 * ( EMA( R, 76) / EMA( V, 76)); 
			VZO19.Name = "VZO19";
			FormulaData  VZO20= 100 * ( EMA( R, 80) / EMA( V, 80)); 
			VZO20.Name = "VZO20";
			
	        // Each flag is 1 when its oscillator is zero or above and 0 otherwise, so a reading of
	        // exactly 0 counts as bullish.
	        FormulaData A1 = IF(VZO1 >= 0,1,0);
	        A1.Name = "A1";
	        FormulaData A2 = IF(VZO2 >= 0,1,0);
	        A2.Name = "A2";
	        FormulaData A3 = IF(VZO3 >= 0,1,0);
	        A3.Name = "A3";
	        FormulaData A4 = IF(VZO4 >= 0,1,0);
	        A4.Name = "A4";
	        FormulaData A5 = IF(VZO5 >= 0,1,0);
	        A5.Name = "A5";
	        FormulaData A6 = IF(VZO6 >= 0,1,0);
	        A6.Name = "A6";
	        FormulaData A7 = IF(VZO7 >= 0,1,0);
	        A7.Name = "A7";
	        FormulaData A8 = IF(VZO8 >= 0,1,0);
	        A8.Name = "A8";
	        FormulaData A9 = IF(VZO9 >= 0,1,0);
	        A9.Name = "A9";
	        FormulaData A10 = IF(VZO10 >= 0,1,0);
	        A10.Name = "A10";
	        FormulaData A11 = IF(VZO11 >= 0,1,0);
	        A11.Name = "A11";
	        FormulaData A12 = IF(VZO12 >= 0,1,0);
	        A12.Name = "A12";
	        FormulaData A13 = IF(VZO13 >= 0,1,0);
	        A13.Name = "A13";
	        FormulaData A14 = IF(VZO14 >= 0,1,0);
	        A14.Name = "A14";
	        FormulaData A15 = IF(VZO15 >= 0,1,0);
	        A15.Name = "A15";
	        FormulaData A16 = IF(VZO16 >= 0,1,0);
	        A16.Name = "A16";
	        FormulaData A17 = IF(VZO17 >= 0,1,0);
	        A17.Name = "A17";
	        FormulaData A18 = IF(VZO18 >= 0,1,0);
	        A18.Name = "A18";
	        FormulaData A19 = IF(VZO19 >= 0,1,0);
	        A19.Name = "A19";
	        FormulaData A20 = IF(VZO20 >= 0,1,0);
	        A20.Name = "A20";
	
	        // Total counts the oscillators at or above zero, from 0 to 20. Mode 1 compares it with
	        // its own value one bar earlier.
	        FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
	        Total.Name = "Total";
	        Total.SetAttrs("Width3,ColorBlack");
	        FormulaData TotalA=MA(Total,5);
	        TotalA.Name = "TotalA";
	        TotalA.SetAttrs("Width3,ColorRed");
				
			//BaseLine Arrows	
		
			FormulaData CloseUp = CLOSE >= REF(CLOSE,1);
			CloseUp.Name = "Closeup"; //Debug Boolean
			FormulaData CloseDn = CLOSE < REF(CLOSE,1);
			CloseDn.Name = "CloseDn"; //Debug Boolean	
		
		    // AA1 to AA4 form a 2x2 grid. The first condition is bearish (Total fell versus the
		    // prior bar in mode 1, or the chosen flag is 0 in modes 2 to 21) or bullish (AA3 and
		    // AA4). The second is the close direction. Mode N from 2 to 21 reads flag A(N-1), so
		    // the chain order must keep DALDARA and the flag index one apart.
		    FormulaData AA1 = IF(DALDARA==1 & Total < REF(Total,1) & CloseUp, STOCK, 
			                  IF(DALDARA==2 & A1==0 & CloseUp, STOCK, 
			                  IF(DALDARA==3 & A2==0 & CloseUp, STOCK, 
							  IF(DALDARA==4 & A3==0 & CloseUp, STOCK,
							  IF(DALDARA==5 & A4==0 & CloseUp, STOCK,
							  IF(DALDARA==6 & A5==0 & CloseUp, STOCK,
							  IF(DALDARA==7 & A6==0 & CloseUp, STOCK,
							  IF(DALDARA==8 & A7==0 & CloseUp, STOCK,
							  IF(DALDARA==9 & A8==0 & CloseUp, STOCK,
							  IF(DALDARA==10 & A9==0 & CloseUp, STOCK, 
							  IF(DALDARA==11 & A10==0 & CloseUp, STOCK,
							  IF(DALDARA==12 & A11==0 & CloseUp, STOCK,
							  IF(DALDARA==13 & A12==0 & CloseUp, STOCK,
							  IF(DALDARA==14 & A13==0 & CloseUp, STOCK,
							  IF(DALDARA==15 & A14==0 & CloseUp, STOCK,
							  IF(DALDARA==16 & A15==0 & CloseUp, STOCK,
							  IF(DALDARA==17 & A16==0 & CloseUp, STOCK,
							  IF(DALDARA==18 & A17==0 & CloseUp, STOCK,
							  IF(DALDARA==19 & A18==0 & CloseUp, STOCK,
							  IF(DALDARA==20 & A19==0 & CloseUp, STOCK,
							  IF(DALDARA==21 & A20==0 & CloseUp, STOCK, double.NaN)))))))))))))))))))));
		
		    AA1.Name = "AA1";
		    // Bearish bars use a dark red colour, with a white brush when the close rose and a
		    // dark red brush when it fell.
		    AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		    FormulaData AA2 = IF(DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK,
		                      IF(DALDARA==2 & A1==0 & CloseDn, STOCK, 
		                      IF(DALDARA==3 & A2==0 & CloseDn, STOCK, 
						      IF(DALDARA==4 & A3==0 & CloseDn, STOCK,
						      IF(DALDARA==5 & A4==0 & CloseDn, STOCK,
						      IF(DALDARA==6 & A5==0 & CloseDn, STOCK,
						      IF(DALDARA==7 & A6==0 & CloseDn, STOCK,
						      IF(DALDARA==8 & A7==0 & CloseDn, STOCK,
						      IF(DALDARA==9 & A8==0 & CloseDn, STOCK,
						      IF(DALDARA==10 & A9==0 & CloseDn, STOCK, 
						      IF(DALDARA==11 & A10==0 & CloseDn, STOCK,
						      IF(DALDARA==12 & A11==0 & CloseDn, STOCK,
						      IF(DALDARA==13 & A12==0 & CloseDn, STOCK,
						      IF(DALDARA==14 & A13==0 & CloseDn, STOCK,
						      IF(DALDARA==15 & A14==0 & CloseDn, STOCK,
						      IF(DALDARA==16 & A15==0 & CloseDn, STOCK,
						      IF(DALDARA==17 & A16==0 & CloseDn, STOCK,
						      IF(DALDARA==18 & A17==0 & CloseDn, STOCK,
						      IF(DALDARA==19 & A18==0 & CloseDn, STOCK,
						      IF(DALDARA==20 & A19==0 & CloseDn, STOCK,
						      IF(DALDARA==21 & A20==0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
		    AA2.Name = "AA2";
		    AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
		    // AA3 and AA4 mirror AA1 and AA2 with the bullish condition: Total at or above its
		    // prior value, or the chosen flag equal to 1.
		    FormulaData AA3 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseUp, STOCK,
		                      IF(DALDARA==2 & A1==1 & CloseUp, STOCK, 
		                      IF(DALDARA==3 & A2==1 & CloseUp, STOCK, 
						      IF(DALDARA==4 & A3==1 & CloseUp, STOCK,
						      IF(DALDARA==5 & A4==1 & CloseUp, STOCK,
						      IF(DALDARA==6 & A5==1 & CloseUp, STOCK,
						      IF(DALDARA==7 & A6==1 & CloseUp, STOCK,
						      IF(DALDARA==8 & A7==1 & CloseUp, STOCK,
						      IF(DALDARA==9 & A8==1 & CloseUp, STOCK,
						      IF(DALDARA==10 & A9==1 & CloseUp, STOCK,
						      IF(DALDARA==11 & A10==1 & CloseUp, STOCK,
						      IF(DALDARA==12 & A11==1 & CloseUp, STOCK,
						      IF(DALDARA==13 & A12==1 & CloseUp, STOCK,
						      IF(DALDARA==14 & A13==1 & CloseUp, STOCK,
						      IF(DALDARA==15 & A14==1 & CloseUp, STOCK,
						      IF(DALDARA==16 & A15==1 & CloseUp, STOCK,
						      IF(DALDARA==17 & A16==1 & CloseUp, STOCK,
						      IF(DALDARA==18 & A17==1 & CloseUp, STOCK,
						      IF(DALDARA==19 & A18==1 & CloseUp, STOCK,
						      IF(DALDARA==20 & A19==1 & CloseUp, STOCK,
						      IF(DALDARA==21 & A20==1 & CloseUp, STOCK, double.NaN)))))))))))))))))))));
		    AA3.Name = "AA3";
		    // Bullish bars use blue, with a white brush on an up close and a blue brush on a down
		    // close, matching the bearish pair.
		    AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		    FormulaData AA4 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn, STOCK,
		                      IF(DALDARA==2 & A1==1 & CloseDn, STOCK, 
		                      IF(DALDARA==3 & A2==1 & CloseDn, STOCK,
						      IF(DALDARA==4 & A3==1 & CloseDn, STOCK,
						      IF(DALDARA==5 & A4==1 & CloseDn, STOCK,
						      IF(DALDARA==6 & A5==1 & CloseDn, STOCK,
						      IF(DALDARA==7 & A6==1 & CloseDn, STOCK,
						      IF(DALDARA==8 & A7==1 & CloseDn, STOCK,
						      IF(DALDARA==9 & A8==1 & CloseDn, STOCK,
						      IF(DALDARA==10 & A9==1 & CloseDn, STOCK,
						      IF(DALDARA==11 & A10==1 & CloseDn, STOCK,
						      IF(DALDARA==12 & A11==1 & CloseDn, STOCK,
						      IF(DALDARA==13 & A12==1 & CloseDn, STOCK,
						      IF(DALDARA==14 & A13==1 & CloseDn, STOCK,
						      IF(DALDARA==15 & A14==1 & CloseDn, STOCK,
						      IF(DALDARA==16 & A15==1 & CloseDn, STOCK,
						      IF(DALDARA==17 & A16==1 & CloseDn, STOCK,
						      IF(DALDARA==18 & A17==1 & CloseDn, STOCK,
						      IF(DALDARA==19 & A18==1 & CloseDn, STOCK,
						      IF(DALDARA==20 & A19==1 & CloseDn, STOCK,
						      IF(DALDARA==21 & A20==1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
		    AA4.Name = "AA4";
		    AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				
		                    //=Option AllZones
		    FormulaData AA5 = IF(DALDARA==22 & CLOSE < PLmn & CloseUp, STOCK, double.NaN);
		    AA5.Name = "AA5";
		    AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		    FormulaData AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
		    AA6.Name = "AA6";
		    AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		    FormulaData AA7 = IF(DALDARA==22 & CLOSE >= PLmx & CloseUp, STOCK, double.NaN);
		    AA7.Name = "AA7";
		    AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		    FormulaData AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
		    AA8.Name = "AA8";
		    AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		    // The middle zone needs CLOSE at least PLmn and below PLmx. When DD equals DD1 the two
		    // bounds match, so no bar is gold and each bar falls to red or blue.
		    FormulaData AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp, STOCK, double.NaN);
		    AA9.Name = "AA9";
		    AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		    FormulaData AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
		    AA10.Name = "AA10";
		    AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
		                    //=Option AllOrange	
		    FormulaData AA11 = IF(DALDARA==23 & CLOSE < MnTK & CloseUp, STOCK, double.NaN);
		    AA11.Name = "AA11";
		    AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		    FormulaData AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
		    AA12.Name = "AA12";
		    AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		    FormulaData AA13 = IF(DALDARA==23 & CLOSE >= MxTK & CloseUp, STOCK, double.NaN);
		    AA13.Name = "AA13";
		    AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		    FormulaData AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
		    AA14.Name = "AA14";
		    AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		    FormulaData AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp, STOCK, double.NaN);
		    AA15.Name = "AA15";
		    AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		    FormulaData AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
		    AA16.Name = "AA16";
		    AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
	        // Hides the value labels of the sixteen colouring series, as was done for the bands
	        // and Ichimoku lines above.
	        SETTEXTVISIBLE(AA1, false);
	        SETTEXTVISIBLE(AA2, false);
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
          
	        // The package of data to return. All plots, bars, etc are specified in this
	        // package object.
	        return new FormulaPackage
			(
				new FormulaData[] 
				{
					MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Kumo,Kumo2,Kumo3,Kumo4,Kumo5,Kumo6,DD,DD1,WD,PLtop,PLbot,
					A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,
					AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
				},
				""
			);
        }
       
        //The name of the formula. This is what is shown to the user in the formula wizard.
        public override string LongName
        {
            get { return "Clouds"; }
        }
       
        //The description of the formula.
        public override string Description
        {
            get { return ""; }
        }
    }
}
