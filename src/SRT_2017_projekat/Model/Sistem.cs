/*
 * Assembles the simulation from a fixed sun, an earth orbiting the sun, a moon orbiting the earth,
 * a printer and a SuncevSistem model that moves comets and detects impacts. Each body's position
 * output goes to the printer and to SuncevSistem, and the earth's also goes to the moon's center
 * input. Comets from outside pass through SuncevSistem, which sends comet updates and impact
 * reports on to the printer.
 */
using DEVSsharp;
using System;

namespace NebeskaTela
{
    class Sistem : Coupled
    {
        public InputPort inputPortKometaPoruka;

        /// <summary>
        /// Konstruktor "Sistem"
        /// </summary>
        /// <param name="name">Ime celog simulatora.</param>
        public Sistem(string name) : base(name)
        {
            Vektor suncevaPozicija = new Vektor(0, 0);
            Vektor zemljinaPozicija = new Vektor(1080, 0);
            Vektor mesecevaPozicija = new Vektor(1100, 0);
            double suncevoR = 100;
            double zemljinoR = 10;
            double mesecevoR = 3;
            NebeskoTeloPoruka suncePoruka = new NebeskoTeloPoruka(suncevaPozicija, "Sunce", suncevoR);
            NebeskoTeloPoruka zemljaPoruka = new NebeskoTeloPoruka(zemljinaPozicija, "Zemlja", zemljinoR);
            NebeskoTeloPoruka mesecPoruka = new NebeskoTeloPoruka(mesecevaPozicija, "Mesec", mesecevoR);
            // The sun has tRev and eps of 0 and is fixed, so its tau is Double.MaxValue. The
            // earth's tau is 365 * 0.5 / 360 ≈ 0.507 and the moon's is 6 * 0.5 / 360 ≈ 0.0083, and
            // each step turns the body by 0.5 degrees.
            NebeskoTelo sunce = new NebeskoTelo("Sunce", TimeUnit.Second, new Vektor(0, 0), suncevaPozicija, suncevoR, 0, 0, true);
            // Vektor objects are shared here: suncevaPozicija is both the sun's position and the
            // earth's center, zemljinaPozicija is both the earth's position and the moon's center,
            // and the messages above hold the same objects. RotateAroundPoint changes a Vektor in
            // place.
            NebeskoTelo zemlja = new NebeskoTelo("Zemlja", TimeUnit.Second, suncevaPozicija, zemljinaPozicija, zemljinoR, 365, 0.5, false);
            NebeskoTelo mesec = new NebeskoTelo("Mesec", TimeUnit.Second, zemljinaPozicija, mesecevaPozicija, mesecevoR, 6, 0.5, false);
            Stampac stampac = new Stampac("stampac", TimeUnit.Second, suncePoruka, zemljaPoruka, mesecPoruka);
            this.AddModel(sunce);
            this.AddModel(zemlja);
            this.AddModel(mesec);
            this.AddModel(stampac);


            this.inputPortKometaPoruka = AddIP("inputPortKometaPoruka");
            // Here the distances are 1080 and 20, so sum = 1080 + 20 + 3 = 1103, which puts the
            // corners at (±1103, ±1103) around the sun.
            double distanceSunceZemlja = Math.Sqrt((suncevaPozicija.X - zemljinaPozicija.X) * (suncevaPozicija.X - zemljinaPozicija.X) +
                                                    (suncevaPozicija.Y - zemljinaPozicija.Y) * (suncevaPozicija.Y - zemljinaPozicija.Y));
            double distanceZemljaMesec = Math.Sqrt((zemljinaPozicija.X - mesecevaPozicija.X) * (zemljinaPozicija.X - mesecevaPozicija.X) +
                                                    (zemljinaPozicija.Y - mesecevaPozicija.Y) * (zemljinaPozicija.Y - mesecevaPozicija.Y));
            double sum = distanceSunceZemlja + distanceZemljaMesec + mesecevoR;
            Vektor topLeft = new Vektor(suncevaPozicija.X - sum, suncevaPozicija.Y + sum),
                   topRight = new Vektor(suncevaPozicija.X + sum, suncevaPozicija.Y + sum),
                   bottomRight = new Vektor(suncevaPozicija.X + sum, suncevaPozicija.Y - sum),
                   bottomLeft = new Vektor(suncevaPozicija.X - sum, suncevaPozicija.Y - sum);
            // SuncevSistem removes a comet once it moves outside this square, checking only
            // topLeft and bottomRight.
            SuncevSistem suncevSistem = new SuncevSistem("Suncev Sistem", TimeUnit.Second, topRight, topLeft, bottomLeft, bottomRight, 1, suncePoruka, zemljaPoruka, mesecPoruka);
            this.AddModel(suncevSistem);


            this.AddCP(sunce.outputPortPozicija, stampac.inputPortPozicija);
            this.AddCP(zemlja.outputPortPozicija, stampac.inputPortPozicija);
            this.AddCP(mesec.outputPortPozicija, stampac.inputPortPozicija);

            // This lets the moon re-center on every earth position it receives.
            this.AddCP(zemlja.outputPortPozicija, mesec.inputPortCentar);

            this.AddCP(sunce.outputPortPozicija, suncevSistem.inputPortNebeskoTelo);
            this.AddCP(zemlja.outputPortPozicija, suncevSistem.inputPortNebeskoTelo);
            this.AddCP(mesec.outputPortPozicija, suncevSistem.inputPortNebeskoTelo);

            this.AddCP(this.inputPortKometaPoruka, suncevSistem.inputPortKometaPoruka);
            this.AddCP(suncevSistem.outputPortKometaPoruka, stampac.inputPortKometaPoruka);
            this.AddCP(suncevSistem.outputPortKometaUdarac, stampac.inputPortKometaUdarac);
            this.PrintCouplings();
        }
    }
}
