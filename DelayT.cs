using System.Threading;

namespace LANNOTRA
{
    /// <summary>
    /// A pause of a given length, run as a thread's start.
    /// </summary>
    public class DelayT
    {
        private double ms;

        public DelayT(double ms)
        {
            this.ms = ms;
        }

        public void Delay()
        {
            Thread.Sleep((int)ms);
        }
    }
}
