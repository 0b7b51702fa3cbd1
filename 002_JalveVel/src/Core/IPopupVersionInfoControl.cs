namespace JalveVel.Core
{
    /// <summary>
    /// A control shown in the popup of the version button; told when the popup opens and closes.
    /// </summary>
    public interface IPopupVersionInfoControl
    {
        void PoppingUp();

        void ClosingUp();
    }
}
