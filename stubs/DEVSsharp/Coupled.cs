// Zamena za biblioteku DEVS#, napisana za ovaj program: samo ono sto program poziva.
using System;
using System.Collections.Generic;

namespace DEVSsharp
{
    /// <summary>
    /// Spregnuti DEVS model: podmodeli i veze izmedju portova.
    /// </summary>
    public class Coupled : Devs
    {
        internal List<Devs> models = new List<Devs>();
        internal List<(Port from, Port to)> couplings = new List<(Port from, Port to)>();

        public Coupled(string name) : base(name) { }

        public void AddModel(Devs model)
        {
            this.models.Add(model);
        }

        /// <summary>
        /// Dodaje vezu od jednog porta do drugog.
        /// </summary>
        public void AddCP(Port from, Port to)
        {
            this.couplings.Add((from, to));
        }

        public void PrintCouplings()
        {
            foreach ((Port from, Port to) in this.couplings)
            {
                Console.WriteLine(from + " -> " + to);
            }
        }
    }
}
