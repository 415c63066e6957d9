// Zamena za biblioteku DEVS#, napisana za ovaj program: samo ono sto program poziva.

namespace DEVSsharp
{
    /// <summary>
    /// Atomski DEVS model.
    /// </summary>
    public abstract class Atomic : Devs
    {
        protected Atomic(string name, TimeUnit tu) : base(name) { }

        /// <summary>
        /// Pocetno stanje, poziva se pri pravljenju simulatora.
        /// </summary>
        public abstract void init();

        /// <summary>
        /// Spoljna promena. Vraca true ako se raspored modela azurira.
        /// </summary>
        public abstract bool delta_x(PortValue x);

        /// <summary>
        /// Unutrasnja promena, u y se upisuje izlaz.
        /// </summary>
        public abstract void delta_y(ref PortValue y);

        /// <summary>
        /// Vreme do sledece unutrasnje promene.
        /// </summary>
        public abstract double tau();

        /// <summary>
        /// Opis stanja za ispis.
        /// </summary>
        public virtual string Get_s()
        {
            return "";
        }
    }
}
