/*
 * Runs the console-driven engine on a scripted input, captures what it prints and then checks the
 * rows of izlaz.csv that the run leaves behind. Each test passes a command string to Pokreni,
 * which redirects the console, builds a fresh Sistem with Program.Ulaz as the inject callback, and
 * runs the menu until the input ends. Pokreni also keeps the printed text in ispis, which only
 * PrintIspisujeStanje reads.
 */
using System;
using System.IO;
using System.Linq;
using DEVSsharp;
using Xunit;

namespace NebeskaTela.Tests
{
    /// <summary>
    /// Testovi programa kroz konzolni meni, kao sto ga Program.Main pokrece.
    /// Svi su u jednoj klasi jer dele konzolu i izlaz.csv.
    /// </summary>
    public class SimulacijaTests
    {
        private string ispis;

        /// <summary>
        /// Pokrece simulator sa datim komandama na ulazu i vraca redove izlaz.csv.
        /// </summary>
        private string[][] Pokreni(string komande)
        {
            // The real streams are saved so that the finally block can restore them even if the
            // engine throws.
            TextReader ulaz = Console.In;
            TextWriter izlaz = Console.Out;
            StringWriter tekst = new StringWriter();
            Console.SetIn(new StringReader(komande));
            Console.SetOut(tekst);
            try
            {
                // No script ends with exit, so the menu stops when StringReader returns null.
                // Every script sets pause_at before its first run, so 10000 never limits a run.
                new SRTEngine(new Sistem("s"), 10000, new Callback(Program.Ulaz)).RunConsoleMenu();
            }
            finally
            {
                Console.SetIn(ulaz);
                Console.SetOut(izlaz);
            }
            this.ispis = tekst.ToString();
            // Each line of izlaz.csv becomes an array of its comma-separated fields.
            return File.ReadAllLines("izlaz.csv").Select(red => red.Split(',')).ToArray();
        }

        [Fact]
        public void SistemSeKrece()
        {
            string[][] redovi = Pokreni("pause_at\n10\nrun\n");

            Assert.Equal("0,0,1080,0,1100,0", string.Join(",", redovi[0]));
            string[] poslednji = redovi[redovi.Length - 1];
            Assert.Equal(6, poslednji.Length);
            Assert.Equal(0, double.Parse(poslednji[0]));
            Assert.Equal(0, double.Parse(poslednji[1]));
            // 9.5 degrees is about 0.1658 rad, so the expected values are about 1065.2 and 178.3,
            // checked to 6 decimals.
            double ugao = 9.5 * Math.PI / 180;
            Assert.Equal(1080 * Math.Cos(ugao), double.Parse(poslednji[2]), 6);
            Assert.Equal(1080 * Math.Sin(ugao), double.Parse(poslednji[3]), 6);
        }

        [Fact]
        public void KometaUdaraUSunce()
        {
            // As the menu text says, the line after i holds the comet's data.
            string[][] redovi = Pokreni("pause_at\n1\nrun\ni\nk1 -1000 0 300 0 1\npause_at\n10\nrun\n");

            // A row with more than 6 fields is taken as the first row written after the injected
            // comet appears.
            int prvi = Array.FindIndex(redovi, red => red.Length > 6);
            Assert.Equal(new[] { "-1000", "0" }, redovi[prvi].Skip(6).ToArray());
            int udarac = Array.FindIndex(redovi, red => red.Last() == "Kometa k1 je udarila u Sunce");
            Assert.True(udarac > prvi);
            // Rows from the first comet row up to the impact row have at least 8 fields. Rows
            // after the impact go back to 6.
            Assert.All(redovi.Skip(prvi).Take(udarac - prvi), red => Assert.True(red.Length >= 8));
            Assert.All(redovi.Skip(udarac + 1), red => Assert.Equal(6, red.Length));
        }

        [Fact]
        public void KometeUdarajuUZemljuIMesec()
        {
            // Both comets are injected at time 0, before any run.
            string[][] redovi = Pokreni("i\nk2 1075 0 1 0 1\ni\nk3 1100 1 1 0 1\npause_at\n1\nrun\n");
            string[] kraj = redovi.Select(red => red.Last()).ToArray();

            Assert.Contains("Kometa k2 je udarila u Zemlja", kraj);
            Assert.Contains("Kometa k3 je udarila u Mesec", kraj);
        }

        [Fact]
        public void KometaNapustaSistem()
        {
            string[][] redovi = Pokreni("pause_at\n1\nrun\ni\nk4 1000 500 300 0 1\npause_at\n2\nrun\n");

            int prvi = Array.FindIndex(redovi, red => red.Length > 6);
            int poslednji = Array.FindLastIndex(redovi, red => red.Length > 6);
            // Rows without the comet must come both before and after the rows that carry it.
            Assert.True(prvi > 0 && poslednji < redovi.Length - 1);
            double x = double.Parse(redovi[poslednji][6]);
            Assert.InRange(x, 1102, 1103);
            Assert.All(redovi.Skip(prvi).Take(poslednji - prvi + 1), red => Assert.Equal(8, red.Length));
            Assert.All(redovi.Skip(poslednji + 1), red => Assert.Equal(6, red.Length));
        }

        [Fact]
        public void PrintIspisujeStanje()
        {
            Pokreni("pause_at\n1\nrun\ni\nk1 -1000 0 300 0 1\npause_at\n1.5\nrun\nprint\n");

            Assert.Contains("Zemlja (", this.ispis);
            Assert.Contains("KometaPoruka: pozicija: (", this.ispis);
        }
    }
}
