using DEVSsharp;
using System;
using System.Collections.Generic;

namespace NebeskaTela
{
    /// <summary>
    /// Klasa koja prestvalja Suncev Sistem kao jedan atomski DEVS i koji primjuje suncevo telo, zemlja i mesec, sto znaci da se kometa tretira prema tim parametrima.
    /// </summary>
    class SuncevSistem : Atomic
    {
        /// <summary>
        /// Tracks comets against stored copies of the three bodies' last reported positions. bafer
        /// holds outgoing messages, released one per output step while tau returns 0.
        /// </summary>
        public InputPort inputPortKometaPoruka, inputPortNebeskoTelo;
        public OutputPort outputPortKometaPoruka, outputPortKometaUdarac;
        public Vektor topRight, topLeft, bottomLeft, bottomRight;
        private double eps;
        private NebeskoTeloPoruka sunce, zemlja, mesec;
        private List<PortValue> bafer;
        private List<KometaPoruka> komete, zaBrisanje;

        /// <summary>
        /// Konstruktor SuncevSistem
        /// </summary>
        /// <param name="name">Ime celog simulatora.</param>
        /// <param name="tu">Jedinica vremena.</param>
        /// <param name="tr">Skracenica od top right prosledjuje se Vektor.</param>
        /// <param name="tl">Skracenica od top left prosledjuje se Vektor.</param>
        /// <param name="bl">Skracenica od bottom left prosledjuje se Vektor.</param>
        /// <param name="br">Skracenica od bottom right prosledjuje se Vektor.</param>
        /// <param name="eps">Eps parametar  </param>
        /// <param name="s">Nebesko telo Sunca prosledjuje se NebeskoTeloPoruka (ukoliko je na istom kordinatnom konstrukturu onda bi se prosledila Sunceva nebeskaPorukaTela).</param>
        /// <param name="z">Nebesko telo Zemlje prosledjuje se NebeskoTeloPoruka (ukoliko je na istom kordinatnom konstrukturu onda bi se prosledila Zemljina nebeskaPorukaTela).</param>
        /// <param name="m">Nebesko telo Meseca prosledjuje se NebeskoTeloPoruka (ukoliko je na istom kordinatnom konstrukturu onda bi se prosledila Mesecova nebeskaPorukaTela).</param>
        public SuncevSistem(string name, TimeUnit tu, Vektor tr, Vektor tl, Vektor bl, Vektor br, double eps, NebeskoTeloPoruka s, NebeskoTeloPoruka z, NebeskoTeloPoruka m) : base(name, tu)
        {
            this.topLeft = tl;
            this.topRight = tr;
            this.bottomLeft = bl;
            this.bottomRight = br;
            this.eps = eps;
            this.sunce = s;
            this.zemlja = z;
            this.mesec = m;
            this.inputPortNebeskoTelo = AddIP("inputPortNebeskoTelo");
            this.inputPortKometaPoruka = AddIP("inputPortKometaPoruka");
            this.outputPortKometaPoruka = AddOP("outputPortKometaPoruka");
            this.outputPortKometaUdarac = AddOP("outputPortKometaUdarac");
        }

        /// <summary>
        /// Funkcija za inicijalizaciju atomskog DEVS-a koji po defaultu poziva pri inicijalziaciji koji DEVSsharp.SRTEngine.
        /// </summary>
        public override void init()
        {
            this.bafer = new List<PortValue>();
            this.komete = new List<KometaPoruka>();
            this.zaBrisanje = new List<KometaPoruka>();
        }

        /// <summary>
        /// Funkcija se poziva prilikom spoljne promene (eksterna simulacija) i ova funkcija odredjuje na koji nacin ce izvrsiti promenu s (stanje) u odnosu na datu pordukuu.
        /// </summary>
        /// <param name="x">Poruka koja je stigla od recimo KometePoruke ili primljene poruke od NebeskogTela.</param>
        /// <returns>Vraca true ako je poruka stigla na ulaz za kometu ili na ulaz za nebesko telo.</returns>
        public override bool delta_x(PortValue x)
        {
            bool res = false;
            if (x.port == this.inputPortKometaPoruka)
            {
                // A new comet is echoed to the printer at once. Its first movement waits for tau.
                KometaPoruka kometa = (KometaPoruka)x.value;
                this.komete.Add(kometa);
                this.bafer.Add(new PortValue(this.outputPortKometaPoruka, kometa));
                res = true;

            }
            else if (x.port == this.inputPortNebeskoTelo)
            {
                NebeskoTeloPoruka nebeskoTelo = (NebeskoTeloPoruka)x.value;
                // Names other than the three leave the stored bodies unchanged, but comets are
                // still checked.
                if (nebeskoTelo.name.Equals("Sunce")) sunce = nebeskoTelo;
                else if (nebeskoTelo.name.Equals("Zemlja")) zemlja = nebeskoTelo;
                else if (nebeskoTelo.name.Equals("Mesec")) mesec = nebeskoTelo;

                // Collision test against the freshly updated positions, strictly inside the
                // radius. The first match wins in the order Sun, Earth, Moon, so one comet gives
                // at most one notice.
                foreach (KometaPoruka kometa in komete)
                {
                    double x1 = kometa.kometa.X;
                    double y1 = kometa.kometa.Y;

                    if (Math.Sqrt((x1 - sunce.pozicija.X) * (x1 - sunce.pozicija.X) + (y1 - sunce.pozicija.Y) * (y1 - sunce.pozicija.Y)) < sunce.r)
                    {
                        this.bafer.Add(new PortValue(this.outputPortKometaUdarac, new KometaPorukaUdarac(kometa.name, sunce.name)));
                        // Removal is deferred to zaBrisanje because changing komete inside foreach
                        // throws InvalidOperationException.
                        zaBrisanje.Add(kometa);
                    }
                    else if(Math.Sqrt((x1 - zemlja.pozicija.X) * (x1 - zemlja.pozicija.X) + (y1 - zemlja.pozicija.Y) * (y1 - zemlja.pozicija.Y)) < zemlja.r)
                    {
                        this.bafer.Add(new PortValue(this.outputPortKometaUdarac, new KometaPorukaUdarac(kometa.name, zemlja.name)));
                        zaBrisanje.Add(kometa);
                    }
                    else if (Math.Sqrt((x1 - mesec.pozicija.X) * (x1 - mesec.pozicija.X) + (y1 - mesec.pozicija.Y) * (y1 - mesec.pozicija.Y)) < mesec.r)
                    {
                        this.bafer.Add(new PortValue(this.outputPortKometaUdarac, new KometaPorukaUdarac(kometa.name, mesec.name)));
                        zaBrisanje.Add(kometa);
                    }
                }

                while (zaBrisanje.Count > 0)
                {
                    // Remove matches by reference, as KometaPoruka does not override Equals.
                    komete.Remove(zaBrisanje[0]);
                    zaBrisanje.RemoveAt(0);
                }

                res = true;
            }

            return res;
        }

        /// <summary>
        /// Funkcija se poziva prilikom unutrasnje promene (i eksterna simulacija) i gde se obicno salje poruka.
        /// </summary>
        /// <param name="y">Poruka koja se salje.</param>
        public override void delta_y(ref PortValue y)
        {

            // Drains one queued message per call. Comets move only when the queue is empty.
            if (this.bafer.Count > 0)
            {
                y = this.bafer[0];
                this.bafer.RemoveAt(0);
            }
            else
            {
                foreach (KometaPoruka kometa in this.komete)
                {
                    // Position advances by velocity times the time since the last transition. For
                    // example, velocity (3,4) over 0.5 units moves the comet by (1.5,2).
                    kometa.kometa += (kometa.brzina * this.TimeElapsed);
                    double x = kometa.kometa.X;
                    double y1 = kometa.kometa.Y;

                    // The bounds are strict, so a comet exactly on an edge of the box from Sistem
                    // counts as outside. A comet inside that hits nothing is re-sent so the
                    // printer gets its new position.
                    if (x > topLeft.X && x < bottomRight.X && y1 < topLeft.Y && y1 > bottomRight.Y)
                    {
                        if (Math.Sqrt((x - sunce.pozicija.X) * (x - sunce.pozicija.X) + (y1 - sunce.pozicija.Y) * (y1 - sunce.pozicija.Y)) < sunce.r)
                        {
                            this.bafer.Add(new PortValue(this.outputPortKometaUdarac, new KometaPorukaUdarac(kometa.name, sunce.name)));
                            zaBrisanje.Add(kometa);
                        }
                        else if (Math.Sqrt((x - zemlja.pozicija.X) * (x - zemlja.pozicija.X) + (y1 - zemlja.pozicija.Y) * (y1 - zemlja.pozicija.Y)) < zemlja.r)
                        {
                            this.bafer.Add(new PortValue(this.outputPortKometaUdarac, new KometaPorukaUdarac(kometa.name, zemlja.name)));
                            zaBrisanje.Add(kometa);
                        }
                        else if (Math.Sqrt((x - mesec.pozicija.X) * (x - mesec.pozicija.X) + (y1 - mesec.pozicija.Y) * (y1 - mesec.pozicija.Y)) < mesec.r)
                        {
                            this.bafer.Add(new PortValue(this.outputPortKometaUdarac, new KometaPorukaUdarac(kometa.name, mesec.name)));
                            zaBrisanje.Add(kometa);
                        }
                        else
                            this.bafer.Add(new PortValue(this.outputPortKometaPoruka, kometa));
                    }
                    else
                    {
                        // A null value tells the printer to drop the comet columns. The comet is
                        // then forgotten.
                        this.bafer.Add(new PortValue(this.outputPortKometaPoruka, null));
                        zaBrisanje.Add(kometa);
                    }

                }

                while (zaBrisanje.Count > 0)
                {
                    komete.Remove(zaBrisanje[0]);
                    zaBrisanje.RemoveAt(0);
                }


            }
        }

        /// <summary>
        /// Metoda se poziva kada DEVS# prati da bi se azirale promene posle isteka CPU vremena.
        /// </summary>
        /// <returns>Double vreme kada izvrsiti sledecu akciju.</returns>
        public override double tau()
        {
            if (bafer.Count > 0) return 0;
            // With no comets and nothing queued, the model waits for external input.
            if (komete.Count == 0)
            {
                return Double.MaxValue;
            }
            else
            {
                double time = Double.MaxValue;
                foreach (KometaPoruka kometa in komete)
                {
                    // This is the time for the fastest comet to cover its eps: eps 5 with velocity
                    // (3,4) gives 5 / 5 = 1. Zero velocity gives Infinity, or NaN for eps 0, and
                    // neither beats the current minimum.
                    if (kometa.eps / kometa.brzina.Length() < time)
                        time = kometa.eps / kometa.brzina.Length();
                }
                return time;
            }
        }

        public override string Get_s()
        {
            // One line per comet, using KometaPoruka.ToString.
            string res = "";
            foreach(KometaPoruka kometa in komete)
            {
                res += kometa + "\n";
            }
            return res;
        }


    }
}
