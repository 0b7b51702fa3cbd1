/*
 * Smooths each bar's midpoint of open and close with twenty two-pole Butterworth filters, using
 * periods 4 through 80 in steps of 4. Each filtered line then becomes a 0/1 flag that is 1 while
 * the line is not falling. Lagged copies, turn signals and a scaled count of rising lines are
 * derived from those flags. Run stores the data provider first, then builds every series in
 * dependency order: filters, flags, lags, signals, total and its average. It returns all of them
 * except the raw filters in one package.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
		
	/// <summary>
	/// The attribute files this formula under the "HK" category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Buttered_MA_4_Thru_80_Template : FormulaBase  
	{
		/// <summary>
		/// Adds nothing beyond the base constructor; all of the work happens in Run.
		/// </summary>
		public HK_Oracle_Bands_20_Buttered_MA_4_Thru_80_Template():base()
        {
		}

		/// <summary>
		/// Each call rebuilds every series from the given provider and returns 82 series. The
		/// filters are only intermediates and are not part of the result.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
        {
             // Stored first, ahead of every use of OPEN and CLOSE in the lines below.
             this.DataProvider = DP;
			// The input is the bar midpoint, so open 10 and close 12 give 11. The display name
			// counts filters, not periods: B1 is period 4, and Bn is period 4n, so B5 is 20 and
			// B20 is 80.
			var butter4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 4); butter4.Name = "B1";
			var butter8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 8); butter8.Name = "B2";
			var butter12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 12); butter12.Name = "B3";
			var butter16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 16); butter16.Name = "B4";
			var butter20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 20); butter20.Name = "B5";
			var butter24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 24); butter24.Name = "B6";
			var butter28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 28); butter28.Name = "B7";
			var butter32 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 32); butter32.Name = "B8";
			var butter36 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 36); butter36.Name = "B9";
			var butter40 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 40); butter40.Name = "B10";
			var butter44 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 44); butter44.Name = "B11";
			var butter48 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 48); butter48.Name = "B12";
			var butter52 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 52); butter52.Name = "B13";
			var butter56 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 56); butter56.Name = "B14";
			var butter60 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 60); butter60.Name = "B15";
			var butter64 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 64); butter64.Name = "B16";
			var butter68 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 68); butter68.Name = "B17";
			var butter72 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 72); butter72.Name = "B18";
			var butter76 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 76); butter76.Name = "B19";
			var butter80 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 80); butter80.Name = "B20";

			// The flag is 1 when the filter is at or above its value one bar back, so a flat bar
			// counts as rising. For example, butter4 moving from 11.0 to 11.2 gives 1, 11.2 to
			// 11.2 gives 1, and 11.2 to 11.1 gives 0. The flags An follow the same numbering as
			// the filters Bn.
			var Band1A = IF(butter4 >= REF(butter4,1),1,0); Band1A.Name = "A1";
			var Band2A = IF(butter8 >= REF(butter8,1),1,0); Band2A.Name = "A2";
			var Band3A = IF(butter12 >= REF(butter12,1),1,0); Band3A.Name = "A3";
			var Band4A = IF(butter16 >= REF(butter16,1),1,0); Band4A.Name = "A4";
			var Band5A = IF(butter20 >= REF(butter20,1),1,0); Band5A.Name = "A5";
			var Band6A = IF(butter24 >= REF(butter24,1),1,0); Band6A.Name = "A6";
			var Band7A = IF(butter28 >= REF(butter28,1),1,0); Band7A.Name = "A7";
			var Band8A = IF(butter32 >= REF(butter32,1),1,0); Band8A.Name = "A8";
			var Band9A = IF(butter36 >= REF(butter36,1),1,0); Band9A.Name = "A9";
			var Band10A = IF(butter40 >= REF(butter40,1),1,0); Band10A.Name = "A10";
			var Band11A = IF(butter44 >= REF(butter44,1),1,0); Band11A.Name = "A11";
			var Band12A = IF(butter48 >= REF(butter48,1),1,0); Band12A.Name = "A12";
			var Band13A = IF(butter52 >= REF(butter52,1),1,0); Band13A.Name = "A13";
			var Band14A = IF(butter56 >= REF(butter56,1),1,0); Band14A.Name = "A14";
			var Band15A = IF(butter60 >= REF(butter60,1),1,0); Band15A.Name = "A15";
			var Band16A = IF(butter64 >= REF(butter64,1),1,0); Band16A.Name = "A16";
			var Band17A = IF(butter68 >= REF(butter68,1),1,0); Band17A.Name = "A17";
			var Band18A = IF(butter72 >= REF(butter72,1),1,0); Band18A.Name = "A18";
			var Band19A = IF(butter76 >= REF(butter76,1),1,0); Band19A.Name = "A19";
			var Band20A = IF(butter80 >= REF(butter80,1),1,0); Band20A.Name = "A20";

			// Each flag is exposed one and two bars back, named R1An and R2An. Every lag is built
			// from its own flag series, so changing a flag rule above changes both of its lags.
			var R1A1 = REF(Band1A,1); R1A1.Name="R1A1";
			var R2A1 = REF(Band1A,2); R2A1.Name="R2A1";

			var R1A2 = REF(Band2A,1); R1A2.Name="R1A2";
			var R2A2 = REF(Band2A,2); R2A2.Name="R2A2";

			var R1A3 = REF(Band3A,1); R1A3.Name="R1A3";
			var R2A3 = REF(Band3A,2); R2A3.Name="R2A3";

			var R1A4 = REF(Band4A,1); R1A4.Name="R1A4";
			var R2A4 = REF(Band4A,2); R2A4.Name="R2A4";

			var R1A5 = REF(Band5A,1); R1A5.Name="R1A5";
			var R2A5 = REF(Band5A,2); R2A5.Name="R2A5";

			var R1A6 = REF(Band6A,1); R1A6.Name="R1A6";
			var R2A6 = REF(Band6A,2); R2A6.Name="R2A6";

			var R1A7 = REF(Band7A,1); R1A7.Name="R1A7";
			var R2A7 = REF(Band7A,2); R2A7.Name="R2A7";

			var R1A8 = REF(Band8A,1); R1A8.Name="R1A8";
			var R2A8 = REF(Band8A,2); R2A8.Name="R2A8";

			var R1A9 = REF(Band9A,1); R1A9.Name="R1A9";
			var R2A9 = REF(Band9A,2); R2A9.Name="R2A9";

			var R1A10 = REF(Band10A,1); R1A10.Name="R1A10";
			var R2A10 = REF(Band10A,2); R2A10.Name="R2A10";

			var R1A11 = REF(Band11A,1); R1A11.Name="R1A11";
			var R2A11 = REF(Band11A,2); R2A11.Name="R2A11";

			var R1A12 = REF(Band12A,1); R1A12.Name="R1A12";
			var R2A12 = REF(Band12A,2); R2A12.Name="R2A12";

			var R1A13 = REF(Band13A,1); R1A13.Name="R1A13";
			var R2A13 = REF(Band13A,2); R2A13.Name="R2A13";

			var R1A14 = REF(Band14A,1); R1A14.Name="R1A14";
			var R2A14 = REF(Band14A,2); R2A14.Name="R2A14";

			var R1A15 = REF(Band15A,1); R1A15.Name="R1A15";
			var R2A15 = REF(Band15A,2); R2A15.Name="R2A15";

			var R1A16 = REF(Band16A,1); R1A16.Name="R1A16";
			var R2A16 = REF(Band16A,2); R2A16.Name="R2A16";

			var R1A17 = REF(Band17A,1); R1A17.Name="R1A17";
			var R2A17 = REF(Band17A,2); R2A17.Name="R2A17";

			var R1A18 = REF(Band18A,1); R1A18.Name="R1A18";
			var R2A18 = REF(Band18A,2); R2A18.Name="R2A18";

			var R1A19 = REF(Band19A,1); R1A19.Name="R1A19";
			var R2A19 = REF(Band19A,2); R2A19.Name="R2A19";

			var R1A20 = REF(Band20A,1); R1A20.Name="R1A20";
			var R2A20 = REF(Band20A,2); R2A20.Name="R2A20";

			// The signal is +1 on the bar where the flag turns from 0 to 1, −1 where it turns from
			// 1 to 0, and 0 otherwise. Flags 0, 1, 1, 0 on successive bars give signals of 1, 0
			// and −1 from the second bar on. REF(Band1A,1) here is the same one-bar lag that R1A1
			// exposes.
			var Band1Sig= IF(Band1A==1 & REF(Band1A,1)==0,1, IF(Band1A==0 & REF(Band1A,1)==1,-1,0)); Band1Sig.Name="A1Sig";
			var Band2Sig= IF(Band2A==1 & REF(Band2A,1)==0,1, IF(Band2A==0 & REF(Band2A,1)==1,-1,0)); Band2Sig.Name="A2Sig";
			var Band3Sig= IF(Band3A==1 & REF(Band3A,1)==0,1, IF(Band3A==0 & REF(Band3A,1)==1,-1,0)); Band3Sig.Name="A3Sig";
			var Band4Sig= IF(Band4A==1 & REF(Band4A,1)==0,1, IF(Band4A==0 & REF(Band4A,1)==1,-1,0)); Band4Sig.Name="A4Sig";
			var Band5Sig= IF(Band5A==1 & REF(Band5A,1)==0,1, IF(Band5A==0 & REF(Band5A,1)==1,-1,0)); Band5Sig.Name="A5Sig";
			var Band6Sig= IF(Band6A==1 & REF(Band6A,1)==0,1, IF(Band6A==0 & REF(Band6A,1)==1,-1,0)); Band6Sig.Name="A6Sig";
			var Band7Sig= IF(Band7A==1 & REF(Band7A,1)==0,1, IF(Band7A==0 & REF(Band7A,1)==1,-1,0)); Band7Sig.Name="A7Sig";
			var Band8Sig= IF(Band8A==1 & REF(Band8A,1)==0,1, IF(Band8A==0 & REF(Band8A,1)==1,-1,0)); Band8Sig.Name="A8Sig";
			var Band9Sig= IF(Band9A==1 & REF(Band9A,1)==0,1, IF(Band9A==0 & REF(Band9A,1)==1,-1,0)); Band9Sig.Name="A9Sig";
			var Band10Sig= IF(Band10A==1 & REF(Band10A,1)==0,1, IF(Band10A==0 & REF(Band10A,1)==1,-1,0)); Band10Sig.Name="A10Sig";
			var Band11Sig= IF(Band11A==1 & REF(Band11A,1)==0,1, IF(Band11A==0 & REF(Band11A,1)==1,-1,0)); Band11Sig.Name="A11Sig";
			var Band12Sig= IF(Band12A==1 & REF(Band12A,1)==0,1, IF(Band12A==0 & REF(Band12A,1)==1,-1,0)); Band12Sig.Name="A12Sig";
			var Band13Sig= IF(Band13A==1 & REF(Band13A,1)==0,1, IF(Band13A==0 & REF(Band13A,1)==1,-1,0)); Band13Sig.Name="A13Sig";
			var Band14Sig= IF(Band14A==1 & REF(Band14A,1)==0,1, IF(Band14A==0 & REF(Band14A,1)==1,-1,0)); Band14Sig.Name="A14Sig";
			var Band15Sig= IF(Band15A==1 & REF(Band15A,1)==0,1, IF(Band15A==0 & REF(Band15A,1)==1,-1,0)); Band15Sig.Name="A15Sig";
			var Band16Sig= IF(Band16A==1 & REF(Band16A,1)==0,1, IF(Band16A==0 & REF(Band16A,1)==1,-1,0)); Band16Sig.Name="A16Sig";
			var Band17Sig= IF(Band17A==1 & REF(Band17A,1)==0,1, IF(Band17A==0 & REF(Band17A,1)==1,-1,0)); Band17Sig.Name="A17Sig";
			var Band18Sig= IF(Band18A==1 & REF(Band18A,1)==0,1, IF(Band18A==0 & REF(Band18A,1)==1,-1,0)); Band18Sig.Name="A18Sig";
			var Band19Sig= IF(Band19A==1 & REF(Band19A,1)==0,1, IF(Band19A==0 & REF(Band19A,1)==1,-1,0)); Band19Sig.Name="A19Sig";
			var Band20Sig= IF(Band20A==1 & REF(Band20A,1)==0,1, IF(Band20A==0 & REF(Band20A,1)==1,-1,0)); Band20Sig.Name="A20Sig";

			// The sum counts how many of the twenty filters are not falling, from 0 to 20.
			// Multiplying by 20 maps that count to 0 to 400, so 15 rising filters give 300. Every
			// added band would need to change this scale to keep the same range.
			var Bandtotal = (Band1A+Band2A+Band3A+Band4A+Band5A+Band6A+Band7A+Band8A+Band9A+Band10A+Band11A+Band12A+Band13A+Band14A+Band15A+Band16A+Band17A+Band18A+Band19A+Band20A)*20; Bandtotal.Name="Total"; Bandtotal.SetAttrs("width2,ColorBlack"); 

            // A 3-bar average of the total, drawn in red. Totals of 300, 340 and 380 average to
            // 340.
            var BandTotalA = MA(Bandtotal,3); BandTotalA.Name="TotalA"; BandTotalA.SetAttrs("Width2,ColorRed");
			
              #region Formula Package

		    // The package order is 20 flags, then the 40 lags in pairs per flag, then the 20
		    // signals, then the total and its average. Anything reading outputs by position
		    // depends on this order.
		    return new FormulaPackage( new []
            {Band1A,Band2A,Band3A,Band4A,Band5A,Band6A,Band7A,Band8A,Band9A,Band10A,
			Band11A, Band12A, Band13A, Band14A, Band15A, Band16A, Band17A, Band18A, Band19A, Band20A,
			R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,
			R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20,
			Band1Sig,Band2Sig,Band3Sig,Band4Sig,Band5Sig,Band6Sig,Band7Sig,Band8Sig,Band9Sig,Band10Sig,
			Band11Sig,Band12Sig,Band13Sig,Band14Sig,Band15Sig,Band16Sig,Band17Sig,Band18Sig,Band19Sig,Band20Sig, 
			Bandtotal, BandTotalA


            }, "");

            #endregion
        }
		
		#region Formula Properties
		//Required for Formula Name
		public override string LongName
    	{
        	// This string is the formula's long name; the comment above marks it as required for
        	// the formula name.
        	get { return "Template"; }
    	}
		
		public override string Description
    	{
        // An empty description is returned.
        get { return ""; }
    	}
        #endregion
    }
}
