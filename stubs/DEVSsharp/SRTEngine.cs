// Zamena za biblioteku DEVS#, napisana za ovaj program: samo ono sto program poziva.
// Simulira u virtuelnom vremenu, u jednoj niti, koliko brzo masina moze.
using System;
using System.Collections.Generic;

namespace DEVSsharp
{
    /// <summary>
    /// Simulator koji se vodi komandama sa konzole.
    /// </summary>
    public class SRTEngine
    {
        private Devs model;
        private double endingTime;
        private Callback callback;
        private List<Atomic> atomics = new List<Atomic>();
        private List<(Port from, Port to)> couplings = new List<(Port from, Port to)>();
        internal double Time;

        public SRTEngine(Devs model, double endingTime, Callback callback)
        {
            this.model = model;
            this.endingTime = endingTime;
            this.callback = callback;
            Collect(model);
            foreach (Atomic atomic in this.atomics)
            {
                atomic.init();
                Update(atomic);
            }
        }

        /// <summary>
        /// Skuplja atomske modele i sve veze iz stabla modela.
        /// </summary>
        private void Collect(Devs devs)
        {
            devs.engine = this;
            if (devs is Atomic atomic)
            {
                this.atomics.Add(atomic);
            }
            else if (devs is Coupled coupled)
            {
                this.couplings.AddRange(coupled.couplings);
                foreach (Devs child in coupled.models)
                {
                    Collect(child);
                }
            }
        }

        private void Update(Atomic atomic)
        {
            atomic.tL = this.Time;
            atomic.tN = this.Time + atomic.tau();
        }

        /// <summary>
        /// Izvrsava najraniji dogadjaj. Vraca false ako je on posle vremena zavrsetka.
        /// </summary>
        private bool Step()
        {
            Atomic next = null;
            foreach (Atomic atomic in this.atomics)
            {
                if (next == null || atomic.tN < next.tN) next = atomic;
            }
            if (next == null || next.tN > this.endingTime) return false;

            this.Time = next.tN;
            PortValue y = new PortValue(null, null);
            next.delta_y(ref y);
            Update(next);
            Deliver(y.port, y.value);
            return true;
        }

        /// <summary>
        /// Salje vrednost sa porta duz svih veza koje iz njega polaze (port bez veza, ili null, ne salje nista).
        /// </summary>
        private void Deliver(Port from, object value)
        {
            foreach ((Port source, Port to) in this.couplings)
            {
                if (source != from) continue;
                Atomic atomic = (Atomic)to.Model;
                if (atomic.delta_x(new PortValue(to, value))) Update(atomic);
            }
        }

        private void PrintMenu()
        {
            Console.WriteLine("Komande: run, pause_at (vreme u sledecem redu), inject ili i (kometa u sledecem redu), print, exit ili e");
        }

        /// <summary>
        /// Cita komande sa standardnog ulaza do exit ili kraja ulaza.
        /// </summary>
        public void RunConsoleMenu()
        {
            PrintMenu();
            string command;
            while ((command = Console.ReadLine()) != null && command != "exit" && command != "e")
            {
                switch (command)
                {
                    case "run":
                        while (Step()) { }
                        Console.WriteLine("Vreme: " + this.Time);
                        break;
                    case "pause_at":
                        this.endingTime = double.Parse(Console.ReadLine());
                        break;
                    case "inject":
                    case "i":
                        PortValue x = this.callback(this.model);
                        Deliver(x.port, x.value);
                        break;
                    case "print":
                        Console.WriteLine("Vreme: " + this.Time);
                        foreach (Atomic atomic in this.atomics)
                        {
                            Console.WriteLine(atomic.Name + ": " + atomic.Get_s() + " (sledeci dogadjaj: " + atomic.tN + ")");
                        }
                        break;
                    default:
                        PrintMenu();
                        break;
                }
            }
        }
    }
}
