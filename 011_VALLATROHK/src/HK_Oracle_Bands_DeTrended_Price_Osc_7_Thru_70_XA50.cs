/*
 * Computes the same ten detrended price oscillator flags and the 0 to 100 score Total as the Bands
 * study, but returns only one series, Event. Event marks the bars where Total crosses above 50.
 * Each oscillator is the close minus a lagged moving average of the close. Each flag is 1 when its
 * oscillator is zero or above, and Total is the flag count times 10.
 */
using System;





using JalveVel.Edge.Scripting;




using JalveVel.Edge;



namespace VALLATRO.HK 

{
    [UserCategory("HK")]

    public class HK_Oracle_Bands_DeTrended_Price_Osc_7_Thru_70_XA50 : FormulaBase

    {

        public HK_Oracle_Bands_DeTrended_Price_Osc_7_Thru_70_XA50()

        {

        

        }



        public override FormulaPackage  Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // The periods and shifts match the Bands study: the periods run from 7 to 70, and each
            // shift is the period halved plus one.
            FormulaData DPO5 = C - REF(MA(CLOSE, 7), 4);

            DPO5.Name = "DPO5";



            FormulaData DPO10 = C - REF(MA(CLOSE, 14), 8);

            DPO10.Name = "DPO10";



            FormulaData DPO15 = C - REF(MA(CLOSE, 21), 11);

            DPO15.Name = "DPO15";



            FormulaData DPO20 = C - REF(MA(CLOSE, 28), 15);

            DPO20.Name = "DPO20";



            FormulaData DPO25 = C - REF(MA(CLOSE, 35), 18);

            DPO25.Name = "DPO25";



            FormulaData DPO30 = C - REF(MA(CLOSE, 42), 22);

            DPO30.Name = "DPO30";



            FormulaData DPO35 = C - REF(MA(CLOSE, 49), 25);

            DPO35.Name = "DPO35";



            FormulaData DPO40 = C - REF(MA(CLOSE, 56), 29);

            DPO40.Name = "DPO40";



            FormulaData DPO45 = C - REF(MA(CLOSE, 63), 32);

            DPO45.Name = "DPO45";



            FormulaData DPO50 = C - REF(MA(CLOSE, 70), 36);

            DPO50.Name = "DPO50";





            FormulaData A5 = IF((DPO5 >= 0), 1, 0);

            A5.Name = "A5";



            FormulaData A10 = IF((DPO10 >= 0), 1, 0);

            A10.Name = "A10";



            FormulaData A15 = IF((DPO15 >= 0), 1, 0);

            A15.Name = "A15";



            FormulaData A20 = IF((DPO20 >= 0), 1, 0);

            A20.Name = "A20";



            FormulaData A25 = IF((DPO25 >= 0), 1, 0);

            A25.Name = "A25";



            FormulaData A30 = IF((DPO30 >= 0), 1, 0);

            A30.Name = "A30";



            FormulaData A35 = IF((DPO35 >= 0), 1, 0);

            A35.Name = "A35";



            FormulaData A40 = IF((DPO40 >= 0), 1, 0);

            A40.Name = "A40";



            FormulaData A45 = IF((DPO45 >= 0), 1, 0);

            A45.Name = "A45";



            FormulaData A50 = IF((DPO50 >= 0), 1, 0);

            A50.Name = "A50";





            // Total moves only in steps of 10, so a move across the 50 level always changes it by
            // at least 10.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;

            Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");



            FormulaData TotalA = MA(Total, 3);

            TotalA.Name = "TotalA";

            TotalA.SetAttrs("Width2,ColorRed");



            // CROSSABOVE checks Total against the constant 50 on each bar and yields the signal
            // series returned as Event.
            FormulaData Event = CROSSABOVE(Total, 50);

            Event.Name = "Event";

            Event.SetAttrs("ColorGreen");


            // Event is the only series in the returned package.
            return new FormulaPackage(

            new FormulaData[]

            {Event}, "");

        } // Run



        /// <summary>
        /// The platform shows this name for the signal study.
        /// </summary>
        public override String LongName { get { return "Event"; } }


        public override String Description
       { get { return "" ; } }
    }
}
