namespace JalveVel.Core
{
    /// <summary>
    /// One progress report of a running task: how far it has got and what it is doing.
    /// </summary>
    public class TaskProgressData
    {
        public int PercentComplete { get; set; }

        public string CurrentText { get; set; }
    }
}
