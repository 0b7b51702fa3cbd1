namespace VALLATRO.Stop
{
	// The parameter fields that the AddParam calls in ATR.cs register and Run reads.
	public partial class ATR
	{
		public double M;
		public double N;
	}
}
