namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Dual_BB_PL_Dot_Ichimoku_Couds : FormulaBase
	{
		public HK_Dual_BB_PL_Dot_Ichimoku_Couds()
		{
			// Current 20 /2
			// F.Chart 5 / 1
			AddParam("BBN1", "20", "5", "100", "", FormulaParamType.Double);
			// Current 60/1
			// F. Chart 10 / 3
			AddParam("BBN2", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			// A value of 0 hides Chikou. Any other value plots it.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
		}

		public double BBN1;
		public double BBN2;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// The midline, bands and fills below follow the same recipe as the plain dual-band
			// script. Only the fill opacity and the extra Ichimoku and ribbon series are
			// different.
			FormulaData mid1 = REF(  MA((this.H + this.L + this.C) / 3,BBN1) , 1);
			mid1.Name = "MID1";
			mid1.SetAttrs("Width3,ColorBrown");

			// Band 1 is built from PZ2 alone, while band 2 is drawn at both PZ1 and PZ2. Swapping
			// the multipliers moves which lines get compared in the fills below.
			FormulaData hl1 = mid1 + PZ2 * STDP(this.CLOSE, BBN1);
			hl1.Name = "HL1";
			hl1.SetAttrs("Width2,ColorDarkOrange");

			FormulaData ll1 = mid1 - PZ2 * STDP(this.CLOSE, BBN1);
			ll1.Name = "LL1";
			ll1.SetAttrs("Width2,ColorDarkOrange");

			FormulaData mid2 = REF( MA((this.H + this.L + this.C) / 3,BBN2) ,1);
			mid2.Name = "MID2";
			mid2.SetAttrs("Width3,ColorBlue");

			FormulaData hl2 = mid2 + PZ1 * STDP(this.CLOSE, BBN2);
			hl2.Name = "HL2";
			hl2.SetAttrs("Width2,ColorBlack");

			FormulaData ll2 = mid2 - PZ1 * STDP(this.CLOSE, BBN2);
			ll2.Name = "LL2";
			ll2.SetAttrs("Width2,ColorBlack");

			FormulaData hl22 = mid2 + PZ2 * STDP(this.CLOSE, BBN2);
			hl22.Name = "HL22";
			hl22.SetAttrs("Width2,ColorBlack");

			FormulaData ll22 = mid2 - PZ2 * STDP(this.CLOSE, BBN2);
			ll22.Name = "LL22";
			ll22.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(mid1, false);
			SETTEXTVISIBLE(hl1, false);
			SETTEXTVISIBLE(ll1, false);
			SETTEXTVISIBLE(mid2, false);
			SETTEXTVISIBLE(hl2, false);
			SETTEXTVISIBLE(ll2, false);
			SETTEXTVISIBLE(hl22, false);
			SETTEXTVISIBLE(ll22, false);

			// Alpha 45 makes this shading lighter than in the plain dual-band script, so the cloud
			// fills drawn later stay readable.
			FormulaData bandFill1 = FILLRGN (hl1 > hl22, hl1, hl22);
			bandFill1.SetAttrs("Brush#45A9A9A9");
			FormulaData bandFill2 = FILLRGN (ll1 < ll22, ll1, ll22);
			bandFill2.SetAttrs("Brush#45A9A9A9");

			// Ichimoku & Ribbons

            // 3. Tenkan Sen:  Conversion Line/Turning Line) - (9 period range)
            //    Calculation: (9 period high + 9 period low)/2))
            //    Purpose: The Tenkan Sen measures short-term momentum.  Think of it
            //    like a “Line In The Sand” or support level for the short term. The
            //    Tenkan Sen can be used to determine maximum stop loss levels for short
            //    term trading.  It is best used in sideways trading ranges and can be
            //    particularly effective at identifying entry points for breakout trades.

            FormulaData tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TenkanPeriod bars.
            // For example, a high of 110 and a low of 90 give 100.
            tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");

            // 4. Kijun: Base Line - (26 Period Range)
            //    Calculation: (26 period high + 26 period low)/2))
            //    Purpose: The Kijun Sen measures medium-term momentum. Think of it like
            //    a “Line In The Sand” for the medium term.  It acts as a base and a
            //    support/resistance level.  The Kijun Sen can be used to determine stop
            //    loss levels for long term trend traders and medium term trend traders.
            //    It’s best used when the market is trending.

            FormulaData kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");

            // 5. Chikou Span: Lagging Line - (26 Period Back Shift)
            //    Calculation: The current close plotted 26 days back
            //    Purpose: The Chikou Span measures momentum. Think of it like an “X-RAY”
            //    of today’s cloud projected onto the past.  The Chikou Span helps
            //    traders verify their other indications by confirming the climate of the
            //    Ichimoku environment.

			// Chikou Plot - OFF / ON
			FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(this.C, -KIJUNPERIOD));
            // A negative REF offset takes closes from bars ahead, which places the close
            // KijunPeriod bars back. The newest KijunPeriod bars therefore have no value, and the
            // line is set to NaN when switched off.
            chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");

            // Cloud Colored Support & Resistance: 

            FormulaData minTK = MIN(tenkan, kijun);
            minTK.Name = "MnTK";
            FormulaData maxTK = MAX(tenkan, kijun);
            maxTK.Name = "MxTK";

            // BLTK, BRTK, BLSAB and BRSAB are computed but are not part of the returned package.
            FormulaData bln = tenkan >= kijun;
            bln.Name = "BLTK";
            FormulaData brn = tenkan < kijun;
            brn.Name = "BRTK";


            // 1. Senkou Span A: A (26+9) Period Shifted Average Of Tenkan & Kijun - Cloud

            FormulaData senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            // Span A is shifted by KijunPeriod bars only, not by 26+9 as the heading says.
            senkouA.Name = "SenkouA";
			senkouA.SetAttrs("colorBlue");

            // 2. Senkou Span B: 
            //    Calculation: ((52 Period High + 52 Period Low)/2) shifted 26 days forward
            //    Purpose: Senkou Span B measures long-term momentum of a security. Think
            //    of it like a “Line In The Sand” where traders will not make a directional
            //    trade unless momentum is confirmed to be headed in that direction. The
            //    Senkou Span B plotted onto the chart defines long-term support and
            //    resistance and determines stop loss levels.

            FormulaData senkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            // Span B looks over twice KijunPeriod, so a setting of 26 gives a 52-bar range. It is
            // then shifted by KijunPeriod bars.
            senkouB.Name = "SenkouB";
			senkouB.SetAttrs("Colorred");

            FormulaData minSAB = MIN(senkouA, senkouB);
            minSAB.Name = "MnSAB";
            FormulaData maxSAB = MAX(senkouA, senkouB);
            maxSAB.Name = "MxSAB";

            FormulaData blnSAB = senkouA >= senkouB;
            blnSAB.Name = "BLSAB";
            FormulaData brnSAB = senkouA < senkouB;
            brnSAB.Name = "BRSAB";

            // The light green fill appears only when both Tenkan and Kijun sit above the whole
            // cloud. It covers the gap from the lower of the two lines to the cloud top.
            FormulaData UpperChknT = this.FILLRGN(minTK > maxSAB, minTK, maxSAB);
            UpperChknT.SetAttrs("Brush#307FFF00");

            // This is the mirror case: both lines sit below the cloud, and the fill runs from the
            // higher line down to the cloud bottom.
            FormulaData DnChkNT = this.FILLRGN(maxTK < minSAB, maxTK, minSAB);
            DnChkNT.SetAttrs("Brush#30F4A460");

            // Where Span A and Span B are equal, neither the bullish nor the bearish fill is
            // drawn.
            FormulaData BullishReg = this.FILLRGN(senkouA > senkouB, senkouA, senkouB);
            BullishReg.SetAttrs("Brush#300000FF");

            FormulaData BearishReg = this.FILLRGN(senkouA < senkouB, senkouA, senkouB);
            BearishReg.SetAttrs("Brush#30FF0000");

            FormulaData BullKT = this.FILLRGN(tenkan > kijun, tenkan, kijun);
            BullKT.SetAttrs("Brush#3500FFFF");

            FormulaData BearKT = this.FILLRGN(tenkan < kijun, tenkan, kijun);
            BearKT.SetAttrs("Brush#30FF00FF");


            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(senkouA, false);
            SETTEXTVISIBLE(senkouB, false);


			// BongoZone Ribbons
			FormulaData dd = REF(MA((this.H + this.L + this.C) / 3,3) ,1); dd.Name = "DD";
			dd.SetAttrs("Width2,ColorDarkGreen");
			FormulaData dd1 = REF(dd, 1); dd1.Name = "DD1";
			dd1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData wd = REF(MA((this.H + this.L + this.C) / 3,15) ,1); wd.Name = "WD";
			wd.SetAttrs("Width3,ColorRed");

			// Band Signals
			SETTEXTVISIBLE(dd, false);
			SETTEXTVISIBLE(dd1, false);
			SETTEXTVISIBLE(wd, false);

			// Rising bars are filled bright green and falling bars dark green. Flat bars get no
			// fill.
			FormulaData rbgrn = FILLRGN (dd > dd1, dd, dd1);
			rbgrn.SetAttrs("Brush#5000FF00");
			FormulaData rbred = FILLRGN (dd < dd1, dd, dd1);
			rbred.SetAttrs("Brush#80008000");

			return new FormulaPackage(new FormulaData[] 
			{
                mid1,
                hl1,
                ll1,
                mid2,
                hl2,
                ll2,
                hl22,
                ll22,
                bandFill1,
                bandFill2,
                tenkan,
                kijun,
                chikou,
                senkouA,
                senkouB,
                UpperChknT,
                DnChkNT,
                BullishReg,
                BearishReg,
                BullKT,
                BearKT,

                dd,
				dd1,
				wd,
				rbgrn,
				rbred,
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		public override string Description
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
