// Zamena za biblioteku DEVS#, napisana za ovaj program: samo ono sto program poziva.

namespace DEVSsharp
{
    /// <summary>
    /// Jedinica vremena modela.
    /// </summary>
    public enum TimeUnit { Second }

    /// <summary>
    /// Funkcija koju simulator poziva pri ubacivanju poruke spolja.
    /// </summary>
    /// <param name="model">Korenski model simulatora.</param>
    public delegate PortValue Callback(Devs model);

    /// <summary>
    /// Osnovna klasa svakog DEVS modela.
    /// </summary>
    public abstract class Devs
    {
        public string Name { get; }
        internal SRTEngine engine;
        internal double tL, tN;

        protected Devs(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Dodaje ulazni port modelu.
        /// </summary>
        public InputPort AddIP(string name)
        {
            return new InputPort(name, this);
        }

        /// <summary>
        /// Dodaje izlazni port modelu.
        /// </summary>
        public OutputPort AddOP(string name)
        {
            return new OutputPort(name, this);
        }

        /// <summary>
        /// Vreme proteklo od poslednjeg azuriranja rasporeda modela.
        /// </summary>
        public double TimeElapsed
        {
            get { return this.engine.Time - this.tL; }
        }
    }
}
