using DEVSsharp;
using System;

namespace NebeskaTela
{
    /// <summary>
    /// Klasa koja sluzi za stampanje pozicija nebeskih tela u CSV datoteku pod nazivom izlaz.csv
    /// </summary>
    class Stampac : Atomic
    {
        /// <summary>
        /// Every message on any input writes one full CSV line. The columns are Sun, Earth and Moon
        /// x,y, then the optional comet x,y and a collision text.
        /// </summary>
        public InputPort inputPortPozicija;
        public InputPort inputPortKometaPoruka;
        public InputPort inputPortKometaUdarac;
        System.IO.StreamWriter sw;
        NebeskoTeloPoruka sunce, zemlja, mesec;
        public KometaPoruka kometa;
        public KometaPorukaUdarac kometaUdarac;

        /// <summary>
        /// Konstruktor Stampac.
        /// </summary>
        /// <param name="name">Ime stampaca.</param>
        /// <param name="tu">Jedinica vremena.</param>
        /// <param name="s">Suncevo nebesko telo.</param>
        /// <param name="z">Zemljino nebesko telo.</param>
        /// <param name="m">Mesecovo nebesko telo.</param>
        public Stampac(string name, TimeUnit tu, NebeskoTeloPoruka s, NebeskoTeloPoruka z, NebeskoTeloPoruka m) : base(name, tu)
        {
            this.sunce = s;
            this.zemlja = z;
            this.mesec = m;
            this.inputPortPozicija = AddIP("inputPortPozicija");
            this.inputPortKometaPoruka = AddIP("inputPortKometaPoruka");
            this.inputPortKometaUdarac = AddIP("inputPortKometaUdarac");
        }

        /// <summary>
        /// Funkcija koja kada se pozove upisuje u CSV datoteku trenutna vremena.
        /// </summary>
        /// <param name="x">Poruka koja na izabere koji ce se segment u CSV datoteki azurirati.</param>
        /// <returns></returns>
        public override bool delta_x(PortValue x)
        {
            //ukoliko je doslo do promene bilo kog tela.

            if (x.port == inputPortPozicija)
            {
                NebeskoTeloPoruka nebeskoTelo = (NebeskoTeloPoruka)x.value;
                // Names must match exactly those given in Sistem. A message with any other name
                // changes nothing but still produces a line.
                if (nebeskoTelo.name.Equals("Sunce")) sunce = nebeskoTelo;
                if (nebeskoTelo.name.Equals("Zemlja")) zemlja = nebeskoTelo;
                if (nebeskoTelo.name.Equals("Mesec")) mesec = nebeskoTelo;
            }
            else if(x.port == inputPortKometaPoruka)
            {
                // A null value, sent by SuncevSistem when a comet leaves its box, drops the comet
                // columns from later lines.
                this.kometa = (KometaPoruka)x.value;
            }
            else if(x.port == inputPortKometaUdarac)
            {
                this.kometaUdarac = (KometaPorukaUdarac)x.value;
            }

            string linija = String.Format("{0},{1},{2},{3},{4},{5}",
                                                                        this.sunce.pozicija.X, this.sunce.pozicija.Y,
              this.zemlja.pozicija.X, this.zemlja.pozicija.Y,
               this.mesec.pozicija.X, this.mesec.pozicija.Y);

            if (this.kometa != null)
            {
                linija += String.Format(",{0},{1}", this.kometa.kometa.X, this.kometa.kometa.Y);
            }
            // A collision is written once. Both fields are cleared, so later lines carry only the
            // three bodies until a new comet arrives.
            if(this.kometaUdarac != null)
            {
                linija += String.Format(",Kometa {0} je udarila u {1}", this.kometaUdarac.kometa, this.kometaUdarac.telo);
                this.kometaUdarac = null;
                this.kometa = null;
            }

            sw.WriteLine(linija);
            // Flushed per line so the file holds every event written so far, even if the run is
            // stopped.
            sw.Flush();

            return false;
        }

        /// <summary>
        /// Ne želi da obaveste nikoga ništa naredno, pre ili nakon ove poruke pa je prazna.
        /// </summary>
        /// <param name="y"></param>
        public override void delta_y(ref PortValue y) { }

        /// <summary>
        /// Otvara CSV datoteku i upisuje pocetne pozicije tela.
        /// </summary>
        public override void init()
        {
            this.kometa = null;
            // Closes a writer left from an earlier init before izlaz.csv in the working directory
            // is overwritten.
            if (sw != null)
                sw.Close();
            sw = new System.IO.StreamWriter("izlaz.csv");
            // The first line comes from the initial messages passed to the constructor, before any
            // body reports.
            sw.WriteLine("{0},{1},{2},{3},{4},{5}",
                                                    this.sunce.pozicija.X, this.sunce.pozicija.Y,
              this.zemlja.pozicija.X, this.zemlja.pozicija.Y,
               this.mesec.pozicija.X, this.mesec.pozicija.Y);
            sw.Flush();
        }

        /// <summary>
        /// Da se ne aktivira sam. Uvek ce cekati nazad na poslednju pozicije tela.
        /// </summary>
        /// <returns>Vraca pretovrenu vrednost maximuma double broja jer ce cekati neki spolja signal.</returns>
        public override double tau()
        {
            return Double.MaxValue;
        }

    }
}
