using DEVSsharp;
using System;

namespace NebeskaTela
{
    /// <summary>
    /// Collision notice carrying only the two names. Stampac appends it to one CSV line and then
    /// clears it.
    /// </summary>
    class KometaPorukaUdarac
    {
        public string kometa, telo;

        /// <summary>
        /// Konstruktor poruke o tome koja kometa je udarila u koje nebesko telo.
        /// </summary>
        /// <param name="kometa">Stirng ime kometa.</param>
        /// <param name="telo">String ime tela.</param>
        public KometaPorukaUdarac(string kometa, string telo)
        {
            this.kometa = kometa;
            this.telo = telo;
        }
    }
}
