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
        /// Funkcija se poziva kada DEVSm simulira da se doda neka inforamcija.
        /// </summary>
        /// <param name="model">Model u koji se dodaje.</param>
        /// <returns></returns>
        public static PortValue Ulaz(Devs model)
        {
            Sistem ioBP = model as Sistem;
            if (ioBP != null)
            {
                string line = Console.ReadLine();
                string[] vektor = line.Split(' ');


                KometaPoruka poruka =
                        new KometaPoruka(new Vektor(double.Parse(vektor[1]), double.Parse(vektor[2])), new Vektor(double.Parse(vektor[3]), double.Parse(vektor[4])), vektor[0]);
                poruka.eps = double.Parse(vektor[5]);

                return new PortValue(ioBP.inputPortKometaPoruka, poruka);
            }
            else
            {
                return new PortValue(null, null);
            }
        }
    }
}
