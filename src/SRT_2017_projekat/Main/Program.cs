/*
 * Builds the coupled model Sistem and runs it through the DEVS# SRTEngine's console menu, passing
 * 10000 and Ulaz as the input callback. Ulaz turns a console line into a comet message on Sistem's
 * comet input port, and any other model gets a null PortValue.
 */
using System;
using NebeskaTela;
using DEVSsharp;

namespace NebeskaTela
{
    class Program
    {
        static void Main(string[] args)
        {

            SRTEngine simulator = new SRTEngine(new Sistem("s"), 10000, new Callback(Ulaz));
            simulator.RunConsoleMenu(); 
        }

        /// <summary>
        /// Funkcija se poziva kada DEVS# simulira da se doda neka inforamcija.
        /// </summary>
        /// <param name="model">Model u koji se dodaje.</param>
        /// <returns></returns>
        public static PortValue Ulaz(Devs model)
        {
            Sistem sistem = model as Sistem;
            if (sistem != null)
            {
                string line = Console.ReadLine();
                // Expects six space-separated fields: name, x, y, vx, vy and eps, for example "K 0
                // 2000 5 -5 10".
                string[] delovi = line.Split(' ');


                KometaPoruka poruka =
                        new KometaPoruka(new Vektor(double.Parse(delovi[1]), double.Parse(delovi[2])), new Vektor(double.Parse(delovi[3]), double.Parse(delovi[4])), delovi[0]);
                poruka.eps = double.Parse(delovi[5]);

                return new PortValue(sistem.inputPortKometaPoruka, poruka);
            }
            else
            {
                return new PortValue(null, null);
            }
        }
    }
}
