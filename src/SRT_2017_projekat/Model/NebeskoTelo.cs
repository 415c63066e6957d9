using DEVSsharp;
using System;
using System.Collections.Generic;

namespace NebeskaTela
{
    /// <summary>
    /// Klasa koja predstavlja nebesko telo.
    /// </summary>
    class NebeskoTelo : Atomic
    {
        /// <summary>
        /// centar is the point this body orbits. pozicija is rotated in place, so a message built
        /// from it holds the same Vektor object until pozicija is reassigned.
        /// </summary>
        public Vektor centar, pozicija;
        public double r, tRev, eps;
        public bool fiksno;
        public InputPort inputPortCentar;
        public OutputPort outputPortPozicija;
        private List<PortValue> bafer;


        /// <summary>
        /// Konstruktor nebesko telo.
        /// </summary>
        /// <param name="name">String ime tela.</param>
        /// <param name="tu">Jedinica vremena.</param>
        /// <param name="centar">Vektor u kom se nalazi glavno telo ukoliko postoji, u protivnom je (0,0)</param>
        /// <param name="pozicija">Vektor koji postavlja telo na te koordinate.</param>
        /// <param name="r">Poluprecnik tela.</param>
        /// <param name="tRev">Vreme koliko je potrebno telu da izvrsi jednu revoluciju.</param>
        /// <param name="eps">Pomeraj za svaki "tick"</param>
        /// <param name="fiksno">Da li je nebesko telo fikisno u jednoj tacki?.</param>
        public NebeskoTelo(string name, TimeUnit tu, Vektor centar, Vektor pozicija, double r, double tRev, double eps, bool fiksno) : base(name, tu)
        {
            this.centar = centar;
            this.pozicija = pozicija;
            this.r = r;
            this.tRev = tRev;
            this.eps = eps;
            this.fiksno = fiksno;
            this.inputPortCentar = AddIP("inputPortCentar");
            this.outputPortPozicija = AddOP("outputPortPozicija");
        }

        /// <summary>
        /// Funkcija za inicijalizaciju atomskog DEVS-a koji po defaultu poziva pri inicijalziaciji koju DEVSsharp.SRTEngine.
        /// </summary>
        public override void init()
        {
            this.bafer = new List<PortValue>();
        }

        /// <summary>
        /// Funkcija prioritetno zbog kordinacije da se poslednja pozicija glavnog tela zna.
        /// 
        /// Moze da se dogodi sledece:
        /// 1) stigne obavestenje od glavnog tela i potrebna je nova pozicija oko centra.
        /// 2) nema obavestenja od glavnog tela pa nema potrebe za novom pozicijom oko centra, ali mora se ostati na kratnju eps argument.
        /// </summary>
        /// <param name="x">Poruka koja je dosla od neke na osnovu koeje je doslo do ove funkcije.</param>
        /// <returns></returns>
        public override bool delta_x(PortValue x)
        {
            // Only a new center position causes a reaction. Messages on any other port leave the
            // state unchanged and return false.
            bool res = false;
            //if centar
            if (x.port == this.inputPortCentar)
            {
                NebeskoTeloPoruka nebeskoTeloPoruka = (NebeskoTeloPoruka)x.value;
                Vektor centar = nebeskoTeloPoruka.pozicija;
                // Shift by the center's displacement first so the orbit radius stays the same,
                // then catch up on the rotation for the elapsed time.
                Vektor razlika = centar - this.centar;
                this.pozicija += razlika;
                this.centar = centar;

                // The angle is in degrees: 360/tRev per time unit times the elapsed time. For the
                // Moon, tRev 6 gives 60 degrees per unit, so 0.005 elapsed turns it 0.3 degrees.
                this.pozicija.RotateAroundPoint(this.centar, 360 / this.tRev * this.TimeElapsed);
                this.bafer.Add(new PortValue(this.outputPortPozicija, new NebeskoTeloPoruka(pozicija, Name, r)));
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Funkcija koja se poziva prilikom toka DEVS#-a Ova funkcija dostavlja poruku kojom se preusmerava model si stampanja.
        /// </summary>
        /// <param name="y">Poruka koja se salje.</param>
        public override void delta_y(ref PortValue y)
        {
            // A buffered message is sent first. An empty buffer means the step itself: rotate by
            // eps degrees and queue the new position, which tau then releases at time 0.
            if (this.bafer.Count > 0)
            {
                y = this.bafer[0];
                this.bafer.RemoveAt(0);
            }
            else
            {
                this.pozicija.RotateAroundPoint(this.centar, this.eps);
                this.bafer.Add(new PortValue(this.outputPortPozicija, new NebeskoTeloPoruka(pozicija, Name, r)));
            }
        }

        /// <summary>
        /// Funkcija je zadata od strane softvera. Koristi se da osposobli DEVS# da reaguje na zadatim tajm event-ima.
        /// </summary>
        /// <returns>Vraca vreme kada ce se desiti interna promena.</returns>
        public override double tau()
        {
            if (this.bafer.Count > 0)
            {
                return 0;
            }

            // A fixed body never schedules its own step.
            if (fiksno)
            {
                return Double.MaxValue;
            }

            // Time to turn eps degrees, given that one revolution of 360 degrees takes tRev.
            // Earth: 365 * 0.5 / 360 ≈ 0.507. Moon: 6 * 0.5 / 360 ≈ 0.0083.
            return this.tRev * this.eps / 360;
        }

        public override string Get_s()
        {
            return this.Name + " " + this.pozicija;
        }

    }

    class NebeskoTeloPoruka
    {
        public Vektor pozicija;
        public string name;
        public double r;

        /// <summary>
        /// Prazan konstruktor koji je obavezan zbog serijalizacije.
        /// </summary>
        public NebeskoTeloPoruka() { }

        public NebeskoTeloPoruka(Vektor pozicija, string name, double r)
        {
            this.pozicija = pozicija;
            this.name = name;
            this.r = r;
        }


    }
}
