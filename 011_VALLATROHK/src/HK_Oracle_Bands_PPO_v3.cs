/*
 * Computes seven percentage price oscillators of the close, each taken from a pair of EMAs with
 * consecutive Fibonacci lengths, and gives each oscillator its own EMA signal line. Each
 * oscillator is reduced to a 0/1 flag for whether it is at or above its signal. Run sums the flags
 * into a scaled Total with a 3-bar moving average. It also draws each flag as a strip on a fixed
 * ladder of eight band levels, filled with one brush when the flag is 1 and another when it is 0.
 * All of this happens in the single Run call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v3()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that CLOSE and the EMA and MA helpers below
            // work on the supplied data.
            base.DataProvider = DP;

            // Percentage gap between the fast and slow EMA. For example, EMA3 = 102 and EMA5 = 100
            // give (102 - 100) / 100 * 100 = 2.
            FormulaData _PPO3 = (EMA(CLOSE, 3) - EMA(CLOSE, 5)) / EMA(CLOSE, 5) * 100; _PPO3.Name = "PPO3";
            // Signal line for PPO3. The later pairs follow the same pattern: lengths 5/8, 8/13,
            // 13/21, 21/34 and 34/55 up to 55/89, each with a signal length one Fibonacci step
            // back (3, 5, 8, 13, 21, 34).
            FormulaData _M3 = EMA(_PPO3, 2); _M3.Name = "M3";


            FormulaData _PPO5 = ( EMA(CLOSE,5) - EMA(CLOSE,8) )/EMA(CLOSE,8)*100; _PPO5.Name="PPO5";
            FormulaData _M5 = 	EMA (_PPO5, 3); _M5.Name="M5";


            FormulaData _PPO8 = ( EMA(CLOSE,8) - EMA(CLOSE,13) )/EMA(CLOSE,13)*100; _PPO8.Name="PPO8";
            FormulaData _M8 = 	EMA (_PPO8, 5); _M8.Name="M8";


            FormulaData _PPO13 = ( EMA(CLOSE,13) - EMA(CLOSE,21) )/EMA(CLOSE,21)*100; _PPO13.Name="PPO13";
            FormulaData _M13 = 	EMA (_PPO13, 8); _M13.Name="M13";


            FormulaData _PPO21 = ( EMA(CLOSE,21) - EMA(CLOSE,34) )/EMA(CLOSE,34)*100; _PPO21.Name="PPO21";
            FormulaData _M21 = 	EMA (_PPO21, 13); _M21.Name="M21";


            FormulaData _PPO34 = ( EMA(CLOSE,34) - EMA(CLOSE,55) )/EMA(CLOSE,55)*100; _PPO34.Name="PPO34";
            FormulaData _M34 = 	EMA (_PPO34, 21); _M34.Name="M34";

            FormulaData _PPO55 = ( EMA(CLOSE,55) - EMA(CLOSE,89) )/EMA(CLOSE,89)*100; _PPO55.Name="PPO55";
            FormulaData _M55 = 	 EMA (_PPO55, 34); _M55.Name="M55";

            // These three constants fix the vertical ladder that the strips are drawn on. It does
            // not depend on price or on the oscillators.
            FormulaData _width = 8; _width.Name = "width";
            FormulaData _lowest = 0; _lowest.Name = "lowest";
            FormulaData _highest = 114.24; _highest.Name = "highest";

            // (114.24 - 0) / 8 = 14.28 per strip.
            FormulaData _BandWidth = (_highest - _lowest) / _width; _BandWidth.Name = "BandWidth";

            // Each band steps down by one BandWidth, giving band1 = 99.96, band2 = 85.68, 71.40,
            // 57.12, 42.84, 28.56, 14.28 and band8 = 0, which is the lowest value.
            FormulaData _band1 = _highest - _BandWidth; _band1.Name = "band1"; _band1.SetAttrs("Width2,ColorBlack");
            FormulaData _band2 = _band1 - _BandWidth; _band2.Name = "band2"; _band2.SetAttrs("Width2,ColorBlack");
            FormulaData _band3 = _band2 - _BandWidth; _band3.Name = "band3"; _band3.SetAttrs("Width2,ColorBlack");
            FormulaData _band4 = _band3 - _BandWidth; _band4.Name = "band4"; _band4.SetAttrs("Width2,ColorBlack");
            FormulaData _band5 = _band4 - _BandWidth; _band5.Name = "band5"; _band5.SetAttrs("Width2,ColorBlack");
            FormulaData _band6 = _band5 - _BandWidth; _band6.Name = "band6"; _band6.SetAttrs("Width2,ColorBlack");
            FormulaData _band7 = _band6 - _BandWidth; _band7.Name = "band7"; _band7.SetAttrs("Width2,ColorBlack");
            FormulaData _band8 = _band7 - _BandWidth; _band8.Name = "band8"; _band8.SetAttrs("Width2,ColorBlack");


            // The flag is 1 when the oscillator is at or above its signal, with ties counting as
            // 1, and 0 otherwise. These 0/1 values feed both Total and the strip drawing below.
            FormulaData _A3 = IF((_PPO3 >= _M3),1,0);_A3.Name = "A3";
            FormulaData _A5 = IF((_PPO5 >= _M5), 1, 0); _A5.Name = "A5";
            FormulaData _A8 = IF((_PPO8 >= _M8), 1, 0); _A8.Name = "A8";
            FormulaData _A13 = IF((_PPO13 >= _M13), 1, 0); _A13.Name = "A13";
            FormulaData _A21 = IF((_PPO21 >= _M21), 1, 0); _A21.Name = "A21";
            FormulaData _A34 = IF((_PPO34 >= _M34), 1, 0); _A34.Name = "A34";
            FormulaData _A55 = IF((_PPO55 >= _M55), 1, 0); _A55.Name = "A55";
    

            // Each flag contributes 12.5, so Total ranges from 0 to 87.5. For example, four flags
            // set gives 4 * 12.5 = 50.
            FormulaData _Total = (_A3 + _A5 + _A8 + _A13 + _A21 + _A34 + _A55) * 12.5;
            _Total.Name = "Total"; _Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total over three bars. For example, Totals of 50, 62.5 and 75 average to
            // 62.5.
            FormulaData _TotalA = MA(_Total, 3);
            _TotalA.Name = "TotalA"; _TotalA.SetAttrs("Width2,ColorRed");

            // Each flag owns the strip between two adjacent bands, and A3 takes the top one
            // (band1/band2). Track1 sits on the upper band when the flag is 1 and on the lower
            // band when it is 0. Track2 does the opposite, so the pair always bounds the same
            // strip and only their order flips.
            FormulaData _AR3 = IF(_A3 == 1, _band1, _band2);
            _AR3.Name = "track1_AR3"; _AR3.SetAttrs("width2,ColorBlack");
            FormulaData _track2_AR3 = IF(_A3 == 1, _band2, _band1);
            _track2_AR3.Name = "track2_AR3"; _track2_AR3.SetAttrs("Width2,ColorBlack");
            // Fills between the two tracks on bars where A3 is 1. The next fill covers bars where
            // it is 0. Because A3 is only ever 0 or 1, every bar of the strip gets one of the two
            // brushes.
            FormulaData _A3_buy_track1 = FILLRGN(_A3 == 1, _AR3, _track2_AR3);
            _A3_buy_track1.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData _A3_sell_track1 = FILLRGN(_A3 == 0, _AR3, _track2_AR3);
            _A3_sell_track1.SetAttrs("ExpandLLR,Brush#70800000");

            FormulaData _AR5 = IF(_A5 == 1, _band2, _band3);
            _AR5.Name = "track1_AR5"; _AR5.SetAttrs("Width2,ColorBlack");
            FormulaData _track2_AR5 = IF(_A5 == 1, _band3, _band2);
            _track2_AR5.Name = "track2_AR5"; _track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData _A5_buy_track1 = FILLRGN(_A5 == 1, _AR5, _track2_AR5);
            _A5_buy_track1.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData _A5_sell_track1 = FILLRGN(_A5 == 0, _AR5, _track2_AR5);
            _A5_sell_track1.SetAttrs("ExpandLR,Brush#70800000");

            // Same pattern one strip lower (band3/band4) for the 8-period flag. The variables
            // reuse the AR5 naming, but the displayed Name strings carry 8.
            FormulaData _A8_AR5 = IF(_A8 == 1, _band3, _band4);
            _A8_AR5.Name = "track1_AR8"; _A8_AR5.SetAttrs("width2,ColorBlack");
            FormulaData _A8_track2_AR5 = IF(_A8 == 1, _band4, _band3);
            _A8_track2_AR5.Name = "track2_AR8"; _A8_track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData _A8_A38_buy_track1 = FILLRGN(_A8 == 1, _A8_AR5, _A8_track2_AR5);
            _A8_A38_buy_track1.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData _A8_A38_sell_track1 = FILLRGN(_A8 == 0, _A8_AR5, _A8_track2_AR5);
            _A8_A38_sell_track1.SetAttrs("ExpandLR,Brush#70800000");

            // The 13-period flag takes band4/band5.
            FormulaData _A13_AR5 = IF(_A13 == 1, _band4, _band5);
            _A13_AR5.Name = "track1_AR13"; _A13_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData _A13_track2_AR5 = IF(_A13 == 1, _band5, _band4);
            _A13_track2_AR5.Name = "track2_AR13"; _A13_track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData _A13_buy_track1 = FILLRGN(_A13 == 1, _A13_AR5, _A13_track2_AR5);
            _A13_buy_track1.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData _A13_sell_track1 = FILLRGN(_A13 == 0, _A13_AR5, _A13_track2_AR5);
            _A13_sell_track1.SetAttrs("ExpandLR,Brush#70800000");

            // The 21-period flag takes band5/band6.
            FormulaData _A21_AR5 = IF(_A21 == 1, _band5, _band6);
            _A21_AR5.Name = "track1_AR21"; _A21_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData _A21_track2_AR5 = IF(_A21 == 1, _band6, _band5);
            _A21_track2_AR5.Name = "track2_AR21"; _A21_track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData _A21_buy_track1 = FILLRGN(_A21 == 1, _A21_AR5, _A21_track2_AR5);
            _A21_buy_track1.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData _A21_sell_track1 = FILLRGN(_A21 == 0, _A21_AR5, _A21_track2_AR5);
            _A21_sell_track1.SetAttrs("ExpandLR,Brush#70800000");  

            // The 34-period flag takes band6/band7.
            FormulaData _A34_AR5 = IF(_A34 == 1, _band6, _band7);
            _A34_AR5.Name = "track1_AR34"; _A34_AR5.SetAttrs("width2,ColorBlack");
            FormulaData _A34_track2_AR5 = IF( _A34 == 1, _band7, _band6);
            _A34_track2_AR5.Name = "track2_AR34"; _A34_track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData _A34_buy_track1 = FILLRGN(_A34 == 1, _A34_AR5, _A34_track2_AR5);
            _A34_buy_track1.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData _A34_sell_track1 = FILLRGN(_A34 == 0, _A34_AR5, _A34_track2_AR5);
            _A34_sell_track1.SetAttrs("ExpandLR,Brush#70800000");   

            // The 55-period flag takes the bottom strip, band7/band8, which ends at 0.
            FormulaData _A55_AR5 = IF(_A55 == 1, _band7, _band8);
            _A55_AR5.Name = "track1_AR55"; _A55_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData _A55_track2_AR5 = IF(_A55 == 1, _band8, _band7);
            _A55_track2_AR5.Name = "track2_AR55"; _A55_track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData _A55_buy_track1 = FILLRGN(_A55 == 1, _A55_AR5, _A55_track2_AR5);
            _A55_buy_track1.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData _A55_sell_track1 = FILLRGN(_A55 == 0, _A55_AR5, _A55_track2_AR5);
            _A55_sell_track1.SetAttrs("ExpandLR,Brush#70800000"); 

            // Turns off the text display for all fourteen track lines. Total, TotalA and the fill
            // regions are not passed here.
            SETTEXTVISIBLE(_AR3, false);
            SETTEXTVISIBLE(_track2_AR3,false);
            SETTEXTVISIBLE(_AR5,false);
            SETTEXTVISIBLE(_track2_AR5,false);
            SETTEXTVISIBLE(_A8_AR5,false);
            SETTEXTVISIBLE(_A8_track2_AR5,false);
            SETTEXTVISIBLE(_A13_AR5,false);
            SETTEXTVISIBLE(_A13_track2_AR5,false);
            SETTEXTVISIBLE(_A21_AR5,false);
            SETTEXTVISIBLE(_A21_track2_AR5,false);
            SETTEXTVISIBLE(_A34_AR5,false);
            SETTEXTVISIBLE(_A34_track2_AR5,false);
            SETTEXTVISIBLE(_A55_AR5,false);
            SETTEXTVISIBLE(_A55_track2_AR5,false);
      

    
            // Returns 30 series: Total and TotalA, then for each period from 3 up to 55 its
            // track1, track2, buy fill and sell fill, in that order.
            return new FormulaPackage( 
                new FormulaData[] { _Total, _TotalA, _AR3,_track2_AR3,_A3_buy_track1,_A3_sell_track1,_AR5,_track2_AR5,_A5_buy_track1,_A5_sell_track1,
                _A8_AR5, _A8_track2_AR5, _A8_A38_buy_track1, _A8_A38_sell_track1, _A13_AR5, _A13_track2_AR5, _A13_buy_track1, _A13_sell_track1,
                _A21_AR5, _A21_track2_AR5, _A21_buy_track1, _A21_sell_track1, _A34_AR5, _A34_track2_AR5, _A34_buy_track1, _A34_sell_track1,
                _A55_AR5, _A55_track2_AR5, _A55_buy_track1, _A55_sell_track1
            },"");
        }

        /// <summary>
        /// Display name for the formula. Description below returns an empty string.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
