using DEVSsharp;

namespace NebeskaTela
{
    /// <summary>
    /// Comet state: kometa is the current position, brzina the displacement per time unit, and eps
    /// the distance SuncevSistem lets it travel between updates.
    /// </summary>
    class KometaPoruka
    {
        public Vektor kometa;
        public Vektor brzina;
        public string name;
        public double eps { get; set; }

        /// <summary>
        /// Prazan konstruktor koji je obavezan zbog serijalizacije.
        /// </summary>
        public KometaPoruka() { }

        /// <summary>
        /// Konstruktor 
        /// </summary>
        /// <param name="kometa">Vektor u kom se nalazi kometa.</param>
        /// <param name="brzina">Vektor koji predstavlja brzinu u svakoj komponenti.</param>
        /// <param name="name">Ime komete.</param>
        public KometaPoruka(Vektor kometa, Vektor brzina, string name)
        {
            this.kometa = kometa;
            this.brzina = brzina;
            this.name = name;
        }

        /// <summary>
        /// Metoda koja daje string pri ispisivanju.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Name and eps are left out of the printed text.
            return $"KometaPoruka: pozicija: ({this.kometa.X},{this.kometa.Y}), brzina: ({this.brzina.X},{this.brzina.Y})";
        }
    }
}
