namespace VALLATRO.HK 
{ 
    using JalveVel.Edge; 
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
	[UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_4_Thru_40 : FormulaBase
    {
		/*
		// Description:
		//
		// Strategy is simple: when price is above the bands vertical midpoint, it is likely to go up, and when price
		// is below the midpoint, it is likely to go down.
		*/
		
		

        /// <summary>
        /// This method implements the JalveVel formula itself.  It takes as the only
        /// argument a data provider, which is an object that knows how to provide market
        /// data in response to function calls.
        /// </summary>
        /// <param name="DP">The data provider from which to get any data.</param>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Register the data provider locally.  DO NOT EDIT this next line.
            this.DataProvider = DP;
			
			FormulaData B5 = 100*((2*C - HHV(H, 4) - LLV(L, 4))/(HHV(H, 4) - LLV(L, 4))); B5.Name = "B5"; B5.SetAttrs("ColorGreen");
			
			FormulaData B10 = 100*((2*C - HHV(H, 8) - LLV(L, 8))/(HHV(H, 8) - LLV(L, 8))); B10.Name = "B10"; B10.SetAttrs("ColorGreen");
			
			FormulaData B15 = 100*((2*C - HHV(H, 12) - LLV(L, 12))/(HHV(H, 12) - LLV(L, 12))); B15.Name = "B15"; B15.SetAttrs("ColorGreen");
			
			FormulaData B20 = 100*((2*C - HHV(H, 16) - LLV(L, 16))/(HHV(H, 16) - LLV(L, 16))); B20.Name = "B20"; B20.SetAttrs("ColorGreen");
			
			FormulaData B25 = 100*((2*C - HHV(H, 20) - LLV(L, 20))/(HHV(H, 20) - LLV(L, 20))); B25.Name = "B25"; B25.SetAttrs("ColorGreen");
			
			FormulaData B30 = 100*((2*C - HHV(H, 24) - LLV(L, 24))/(HHV(H, 24) - LLV(L, 24))); B30.Name = "B30"; B30.SetAttrs("ColorGreen");
			
			FormulaData B35 = 100*((2*C - HHV(H, 28) - LLV(L, 28))/(HHV(H, 28) - LLV(L, 28))); B35.Name = "B35"; B35.SetAttrs("ColorGreen");
			
			FormulaData B40 = 100*((2*C - HHV(H, 32) - LLV(L, 32))/(HHV(H, 32) - LLV(L, 32))); B40.Name = "B40"; B40.SetAttrs("ColorGreen");
			
			FormulaData B45 = 100*((2*C - HHV(H, 36) - LLV(L, 36))/(HHV(H, 36) - LLV(L, 36))); B45.Name = "B45"; B45.SetAttrs("ColorGreen");
			
			FormulaData B50 = 100*((2*C - HHV(H, 40) - LLV(L, 40))/(HHV(H, 40) - LLV(L, 40))); B50.Name = "B50"; B50.SetAttrs("ColorGreen");
			
			// Rule: A = 1 if B > 0, 0 if < 0.  A here will determine whether price is above or below the midpoint of the bands
			FormulaData A5 = IF(B5 > 0, 1, 0); A5.Name = "A5"; 
			FormulaData A10 = IF(B10 > 0, 1, 0); A10.Name = "A10"; 
			FormulaData A15 = IF(B15 > 0, 1, 0); A15.Name = "A15"; 
			FormulaData A20 = IF(B20 > 0, 1, 0); A20.Name = "A20"; 
			FormulaData A25 = IF(B25 > 0, 1, 0); A25.Name = "A25"; 
			FormulaData A30 = IF(B30 > 0, 1, 0); A30.Name = "A30"; 
			FormulaData A35 = IF(B35 > 0, 1, 0); A35.Name = "A35"; 
			FormulaData A40 = IF(B40 > 0, 1, 0); A40.Name = "A40"; 
			FormulaData A45 = IF(B45 > 0, 1, 0); A45.Name = "A45"; 
			FormulaData A50 = IF(B50 > 0, 1, 0); A50.Name = "A50"; 
			
			
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; 
			Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			
			FormulaData AR50g = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50g.SetAttrs("Brush#70008000");
			FormulaData AR50r = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50r.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			
			FormulaData AR45_g = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45_g.SetAttrs("Brush#70008000");
			FormulaData AR45_r = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45_r.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			
			FormulaData AR40_g = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40_g.SetAttrs("Brush#70008000");
			FormulaData AR40_r = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40_r.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			
			FormulaData AR35_g = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35_g.SetAttrs("Brush#70008000");
			FormulaData AR35_r = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35_r.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			
			FormulaData AR30_g = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30_g.SetAttrs("Brush#70008000");
			FormulaData AR30_r = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30_r.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			
			FormulaData AR25_g = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25_g.SetAttrs("Brush#70008000");
			FormulaData AR25_r = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25_r.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			
			FormulaData AR20_g = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20_g.SetAttrs("Brush#70008000");
			FormulaData AR20_r = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_r.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData AR15_g = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15_g.SetAttrs("Brush#70008000");
			FormulaData AR15_r = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_r.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			
			FormulaData AR10_g = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10_g.SetAttrs("Brush#70008000");
			FormulaData AR10_r = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_r.SetAttrs("Brush#70800000");
			
			
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			
			FormulaData AR5_g = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5_g.SetAttrs("Brush#70008000");
			FormulaData AR5_r = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_r.SetAttrs("Brush#70800000");
			
			
			// These commands hide the text of the tracks
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			
			SETTEXTVISIBLE(track1_AR25, false);
			SETTEXTVISIBLE(track2_AR25, false);
			
			SETTEXTVISIBLE(track1_AR30, false);
			SETTEXTVISIBLE(track2_AR30, false);
			
			SETTEXTVISIBLE(track1_AR35, false);
			SETTEXTVISIBLE(track2_AR35, false);
			
			SETTEXTVISIBLE(track1_AR40, false);
			SETTEXTVISIBLE(track2_AR40, false);
			
			SETTEXTVISIBLE(track1_AR45, false);
			SETTEXTVISIBLE(track2_AR45, false);
			
			SETTEXTVISIBLE(track1_AR50, false);
			SETTEXTVISIBLE(track2_AR50, false);

			return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, 
			track2_AR50, AR50g, AR50r, track1_AR45, track2_AR45, AR45_g, AR45_r, track1_AR40, 
			track2_AR40, AR40_g, AR40_r, track1_AR35, track2_AR35, AR35_g, AR35_r, track1_AR30, track2_AR30, AR30_g, AR30_r, track1_AR25, track2_AR25, 
			AR25_g, AR25_r, track1_AR20, track2_AR20, AR20_g, AR20_r, track1_AR15, track2_AR15, AR15_g, AR15_r, track1_AR10, track2_AR10, AR10_g, AR10_r, 
			track1_AR5, track2_AR5, AR5_g, AR5_r}, "");
        }

        /********************* Overrides *****************/
        /// <summary>
        /// Gets the long or descriptive name to use that correspondes to this particular formula.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        /// <summary>
        /// Returns a description of this formula.
        /// </summary>
        public override string Description { get { return ""; } }

    }
}
