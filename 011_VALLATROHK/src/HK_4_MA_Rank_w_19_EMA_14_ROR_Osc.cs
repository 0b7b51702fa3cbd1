/*
 * Labels each bar long, short or neutral by combining a four-average ordering score with the
 * direction of a smoothed rate-of-return series. Total is built the same way as in
 * HK_4_MA_Rank_Short_XB0, from averages of (O+H+L+C)/4 over periods N1 to N4. Data1 is a 19-bar
 * EMA of ROR of the close over 14 bars, and its sign and its change from the previous bar give
 * four flags. Long needs a positive Total while Data1 rises, Short a negative Total while it
 * falls, and Neutral covers every other bar. The package returns these three series followed by
 * three FILLRGN shading series built from them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_19_EMA_14_ROR_Osc : JalveVel.Edge.Scripting.FormulaBase
    {
		/// <summary>
		/// Not assigned in this class; Run passes them to MA as the four averaging periods.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		

        public HK_4_MA_Rank_w_19_EMA_14_ROR_Osc()
        {
			// Defaults 5, 20, 60 and 120 keep SMA1 the shortest average and SMA4 the longest.
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer );
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer );
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer );
			AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer );
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price" ;
			FormulaData SMA1 = MA( Price ,N1 );
			SMA1.Name = "SMA1" ;
			FormulaData SMA2 = MA( Price ,N2 );
			SMA2.Name = "SMA2" ;
			FormulaData SMA3 = MA( Price ,N3 );
			SMA3.Name = "SMA3" ;
			FormulaData SMA4 = MA( Price ,N4 );
			SMA4.Name = "SMA4" ;
			// Comparisons are strict, so equal averages give 0 for this and every other ordering
			// term.
			FormulaData P5 = IF(  ( SMA1 > SMA2 ) &  ( SMA2 > SMA3 ) &  ( SMA3 > SMA4 ) , 5, 0);
			P5.Name = "P5" ;
			P5.SetAttrs( "Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(  ( SMA1 > SMA2 ) &  ( SMA2 > SMA4 ) &  ( SMA4 > SMA3 ) , 4, 0);
			Con4A.Name = "Con4A" ;
			FormulaData Con4B = IF(  ( SMA1 > SMA3 ) &  ( SMA3 > SMA2 ) &  ( SMA2 > SMA4 ) , 4, 0);
			Con4B.Name = "Con4B" ;
			FormulaData Con4C = IF(  ( SMA2 > SMA1 ) &  ( SMA1 > SMA3 ) &  ( SMA3 > SMA4 ) , 4, 0);
			Con4C.Name = "Con4C" ;
			FormulaData P4 = Con4A + Con4B + Con4C ;
			P4.Name = "P4" ;
			P4.SetAttrs( "Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(  ( SMA2 > SMA1 ) &  ( SMA1 > SMA4 ) &  ( SMA4 > SMA3 ) , 3, 0);
			P3.Name = "P3" ;
			P3.SetAttrs( "Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(  ( SMA1 > SMA3 ) &  ( SMA3 > SMA4 ) &  ( SMA4 > SMA2 ) , 2, 0);
			Con2A.Name = "Con2A" ;
			FormulaData Con2B = IF(  ( SMA1 > SMA4 ) &  ( SMA4 > SMA2 ) &  ( SMA2 > SMA3 ) , 2, 0);
			Con2B.Name = "Con2B" ;
			FormulaData Con2C = IF(  ( SMA2 > SMA3 ) &  ( SMA3 > SMA1 ) &  ( SMA1 > SMA4 ) , 2, 0);
			Con2C.Name = "Con2C" ;
			FormulaData Con2D = IF(  ( SMA3 > SMA1 ) &  ( SMA1 > SMA2 ) &  ( SMA2 > SMA4 ) , 2, 0);
			Con2D.Name = "Con2D" ;
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D ;
			P2.Name = "P2" ;
			P2.SetAttrs( "Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(  ( SMA1 > SMA4 ) &  ( SMA4 > SMA3 ) &  ( SMA3 > SMA2 ) , 1, 0);
			Con1A.Name = "Con1A" ;
			FormulaData Con1B = IF(  ( SMA3 > SMA2 ) &  ( SMA2 > SMA1 ) &  ( SMA1 > SMA4 ) , 1, 0);
			Con1B.Name = "Con1B" ;
			FormulaData P1 = Con1A + Con1B ;
			P1.Name = "P1" ;
			P1.SetAttrs( "Width2,PointDot,ColorGreen");
			FormulaData M5 = IF(  ( SMA4 > SMA3 ) &  ( SMA3 > SMA2 ) &  ( SMA2 > SMA1 ) , -5, 0);
			M5.Name = "M5" ;
			M5.SetAttrs( "Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(  ( SMA3 > SMA4 ) &  ( SMA4 > SMA2 ) &  ( SMA2 > SMA1 ) , -4, 0);
			ConM4A.Name = "ConM4A" ;
			FormulaData ConM4B = IF(  ( SMA4 > SMA2 ) &  ( SMA2 > SMA3 ) &  ( SMA3 > SMA1 ) , -4, 0);
			ConM4B.Name = "ConM4B" ;
			FormulaData ConM4C = IF(  ( SMA4 > SMA3 ) &  ( SMA3 > SMA1 ) &  ( SMA1 > SMA2 ) , -4, 0);
			ConM4C.Name = "ConM4C" ;
			FormulaData M4 = ConM4A + ConM4B + ConM4C ;
			M4.Name = "M4" ;
			M4.SetAttrs( "Width2,PointDot,ColorRed");
			FormulaData M3 = IF(  ( SMA3 > SMA4 ) &  ( SMA4 > SMA1 ) &  ( SMA1 > SMA2 ) , -3, 0);
			M3.Name = "M3" ;
			M3.SetAttrs( "Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(  ( SMA2 > SMA4 ) &  ( SMA4 > SMA3 ) &  ( SMA3 > SMA1 ) , -2, 0);
			ConM2A.Name = "ConM2A" ;
			FormulaData ConM2B = IF(  ( SMA3 > SMA2 ) &  ( SMA2 > SMA4 ) &  ( SMA4 > SMA1 ) , -2, 0);
			ConM2B.Name = "ConM2B" ;
			FormulaData ConM2C = IF(  ( SMA4 > SMA1 ) &  ( SMA1 > SMA3 ) &  ( SMA3 > SMA2 ) , -2, 0);
			ConM2C.Name = "ConM2C" ;
			FormulaData ConM2D = IF(  ( SMA4 > SMA2 ) &  ( SMA2 > SMA1 ) &  ( SMA1 > SMA3 ) , -2, 0);
			ConM2D.Name = "ConM2D" ;
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D ;
			M2.Name = "M2" ;
			M2.SetAttrs( "Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(  ( SMA2 > SMA3 ) &  ( SMA3 > SMA4 ) &  ( SMA4 > SMA1 ) , -1, 0);
			ConM1A.Name = "ConM1A" ;
			FormulaData ConM1B = IF(  ( SMA4 > SMA1 ) &  ( SMA1 > SMA2 ) &  ( SMA2 > SMA3 ) , -1, 0);
			ConM1B.Name = "ConM1B" ;
			FormulaData M1 = ConM1A + ConM1B ;
			M1.Name = "M1" ;
			M1.SetAttrs( "Width2,PointDot,ColorRed");
			// At most one ordering term is nonzero on a bar, so Total is that term's value in
			// -5..5. It is 0 on ties or on the orderings that no term lists, such as
			// SMA2>SMA4>SMA1>SMA3.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1 ;
			Total.Name = "Total" ;
			Total.SetAttrs( "ColorBlack");
			// This rate-of-return line supplies the direction filter; its sign and slope are
			// tested separately below.
			FormulaData Data1 = EMA( ROR(C, 14 ), 19 );
			Data1.Name = "Data1" ;
			FormulaData Con1 = Data1 >= 0;
			Con1.Name = "Con1" ;
			FormulaData Con2 = Data1 < 0;
			Con2.Name = "Con2" ;
			// REF(Data1,1) is the previous bar's value. A Data1 equal to it makes both Con3 and
			// Con4 false, so none of the four Bull/Bear flags is set on that bar.
			FormulaData Con3 = Data1 > REF( Data1 ,1);
			Con3.Name = "Con3" ;
			FormulaData Con4 = Data1 < REF( Data1 ,1);
			Con4.Name = "Con4" ;
			// Con1 and Con2 split Data1 by sign, and Con3 and Con4 split it by direction. Each of
			// the four flags therefore marks one sign/direction combination.
			FormulaData BullRise = IF(  Con1 &  Con3 , 1, 0);
			BullRise.Name = "BullRise" ;
			BullRise.SetAttrs( "Width2,ColorLime");
			FormulaData BullFall = IF(  Con1 &  Con4 , 1, 0);
			BullFall.Name = "BullFall" ;
			BullFall.SetAttrs( "Width2,ColorGreen");
			FormulaData BearFall = IF(  Con2 &  Con4 , 1, 0);
			BearFall.Name = "BearFall" ;
			BearFall.SetAttrs( "Width2,ColorRed");
			FormulaData BearRise = IF(  Con2 &  Con3 , 1, 0);
			BearRise.Name = "BearRise" ;
			BearRise.SetAttrs( "Width2,ColorDarkRed");
			// Because BullRise and BearRise together are Con3 under either sign, Long reduces to
			// Total>0 with Data1 above its previous value. For example, Total 4 with Data1 going
			// from -0.3 to -0.1 gives Long through BearRise.
			FormulaData Long = (Total>0 & BullRise==1 ) |(Total>0 & BearRise==1 );
			Long.Name = "Long" ;
			Long.SetAttrs( "Width2,ColorBlack");
			// Short reduces to Total<0 with Data1 below its previous value. Long and Short cannot
			// both hold on a bar, since Total cannot be both positive and negative.
			FormulaData Short = (Total<0 & BullFall==1 ) |(Total<0 & BearFall==1 );
			Short.Name = "Short" ;
			Short.SetAttrs( "Width2,ColorBlack");
			// Neutral covers Total of 0, a flat Data1, and a Total sign that disagrees with
			// Data1's direction.
			FormulaData Neutral = NOT( Long )& NOT( Short);
			Neutral.Name = "Neutral" ;
			Neutral.SetAttrs( "Width2,ColorBlack");
			// The three fills shade the bars where their condition holds. Long and Short are
			// passed with their trailing two arguments in opposite order, and Neutral uses the
			// same order as Short.
			FormulaData PlotUp = FILLRGN( ( Long  > 0),0,1);
			PlotUp.Name = "PlotUp" ;
			PlotUp.SetAttrs( "ExtendLR,Brush#80006400");
			FormulaData PlotDn = FILLRGN( ( Short  > 0),1,0);
			PlotDn.Name = "PlotDn" ;
			PlotDn.SetAttrs( "ExtendLR,Brush#908B008B");
			FormulaData PlotNeut = FILLRGN( Neutral  == 1,1,0);
			PlotNeut.Name = "PlotNeut" ;
			PlotNeut.SetAttrs( "ExtendLR,Brush#504169E1");
			
			
            // The package order is Long, Short, Neutral, then the three fills. The Bull/Bear flags
            // and Total are not returned.
            return new FormulaPackage(new FormulaData[] { Long, Short,  Neutral, PlotUp, PlotDn, PlotNeut }, "" );
        }

        public override string LongName
        {
            get { return "Rank"; }
        }
        public override string Description
        {
            get { return ""; }
        }

	
    }
}
