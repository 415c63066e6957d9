using System;

namespace NebeskaTela
{
    /// <summary>
    /// Klasa koja predstavlja vektor ili dve promenljive koje predstavljaju x i y koordinatu.
    /// </summary>
    public class Vektor
    {
        public double X { get; set; }
        public double Y { get; set; }

        /// <summary>
        /// Prazan konstruktor koji je potreban zbog serijalizacija i deserijalizacije.
        /// </summary>
        public Vektor() { }

        /// <summary>
        /// Konstruktor sa paramentrima.
        /// </summary>
        /// <param name="x">X koordinata.</param>
        /// <param name="y">Y koordinata.</param>
        public Vektor(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Metoda koja vraca skalar datog vektora.
        /// </summary>
        /// <returns></returns>
        public double Length()
        {
            // Euclidean length: (3,4) gives 5.
            return Math.Sqrt(this.X * this.X + this.Y * this.Y);
        }

        /// <summary>
        /// Metoda kojom se dobija string ispis pri invikovanju.
        /// </summary>
        /// <returns>String vektor prikaz.</returns>
        public override string ToString()
        {
            return $"({this.X},{this.Y})";
        }

        /// <summary>
        /// Funkija koja rotira vektor oko date tacke.
        /// </summary>
        /// <param name="c">Tacka oko koje se rotira vektor</param>
        /// <param name="angle">Ugao rotiranja.</param>
        public void RotateAroundPoint(Vektor c, double angle)
        {
            // Angle arrives in degrees. This changes the instance in place, unlike the operators,
            // which always return a new Vektor, so every holder of this reference sees the move.
            // With y up, positive angles turn counterclockwise: (1,0) about (0,0) by 90 gives
            // (0,1), up to rounding.
            angle = angle * Math.PI / 180;
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);

            // translate point back to origin:
            this.X -= c.X;
            this.Y -= c.Y;

            // rotate point
            double xnew = this.X * cos - this.Y * sin;
            double ynew = this.X * sin + this.Y * cos;

            // translate point back:
            this.X = xnew + c.X;
            this.Y = ynew + c.Y;
        }

        /// <summary>
        /// Operator za sabiranje.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns>Vraca sumu dva vektora.</returns>
        public static Vektor operator +(Vektor v1, Vektor v2) { return new Vektor(v1.X + v2.X, v1.Y + v2.Y); }

        /// <summary>
        /// Operator za oduzimanje.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns>Vraca oduzimanje dva vektora.</returns>
        public static Vektor operator -(Vektor v1, Vektor v2) { return new Vektor(v1.X - v2.X, v1.Y - v2.Y); }

        /// <summary>
        /// Operator za mnozenje vektora sa brojem.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static Vektor operator *(Vektor v, double num) { return new Vektor(v.X * num, v.Y * num); }
    }
}
