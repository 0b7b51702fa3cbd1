/*
 * Plots the N-bar average of close minus open (Q) and its SIG-bar average (QA). Around them it
 * draws a zero line and bands at 1.3185 standard deviations around the 34-bar mean of Q. Fills
 * shade Q against zero and against QA.
 */
#region Using

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Xml.Schema;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion

namespace VALLATRO.HK
{
	/// <summary>
  /// Summary description for user script.
	/// </summary>
	[UserCategory("HK")]
	public class HK_QStick: FormulaBase
	{
		/// <summary>
		/// Named like the "N" and "Sig" parameters registered in the constructor. N is the
		/// averaging period of Q and SIG that of QA.
		/// </summary>
		public double N;
		public double SIG;

		// Constructor
		public HK_QStick()
		{
			this.AddParam("N","8","2","100","",FormulaParamType.REGULAR);
			this.AddParam("Sig","3","2","100","",FormulaParamType.REGULAR); 
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// Q is positive when closes have on average been above opens over the last N bars.
			FormulaData Q = MA(C-O,N); 
			Q.Name = "Q";Q.SetAttrs("Width2,ColorBlack");
			FormulaData QA = MA(Q,SIG);
			QA.Name = "QA";QA.SetAttrs("Width2,ColorBlue");
			FormulaData ZLine =0;               
			ZLine.Name = "ZLine";ZLine.SetAttrs("ColorBlack");
			// With a 34-bar mean of 0.2 and a standard deviation of 1, the bands come out at
			// 1.5185 and -1.1185.
			FormulaData UpperZone =  MA(Q,34) + 1.3185*STD(Q,34);  			
			UpperZone.Name = "UpperZone";UpperZone.SetAttrs("Width2,ColorViolet");
			FormulaData LowerZone = MA(Q,34) - 1.3185*STD(Q,34);
			LowerZone.Name = "LowerZone";LowerZone.SetAttrs("Width2,ColorViolet");
			// Where Q is at or above zero, shades from 0 up to the lower of Q and QA. FD mirrors
			// this below zero, using the higher of the two.
			FormulaData FU = FILLRGN(Q>=0,MIN(Q,QA),0);FU.SetAttrs("ExtendLR,Brush#33008000"); //Green 
			FormulaData FD = FILLRGN(Q<0,MAX(Q,QA),0);FD.SetAttrs("ExtendLR,Brush#33800000");  //Dark Red        
			// Shades the gap between Q and QA, green when Q is above its signal and red when
			// below.
			FormulaData FU2 = FILLRGN(Q>QA,Q,QA); FU2.SetAttrs("Brush#66008000");
			FormulaData FD2 = FILLRGN(Q<QA,Q,QA); FD2.SetAttrs("Brush#66800000");
			return	new FormulaPackage(new FormulaData[]{Q,QA,ZLine,UpperZone,LowerZone,FU,FD,FU2,FD2},"");

		}

		public override string LongName { get { return "Osc"; } }
		public override string Description{ get { return ""; } }
	}
}
