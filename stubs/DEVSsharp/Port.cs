// Zamena za biblioteku DEVS#, napisana za ovaj program: samo ono sto program poziva.

namespace DEVSsharp
{
    /// <summary>
    /// Port modela: zna svoje ime i model kome pripada.
    /// </summary>
    public abstract class Port
    {
        public string Name { get; }
        public Devs Model { get; }

        protected Port(string name, Devs model)
        {
            this.Name = name;
            this.Model = model;
        }

        public override string ToString()
        {
            return this.Model.Name + "." + this.Name;
        }
    }

    public class InputPort : Port
    {
        internal InputPort(string name, Devs model) : base(name, model) { }
    }

    public class OutputPort : Port
    {
        internal OutputPort(string name, Devs model) : base(name, model) { }
    }

    /// <summary>
    /// Poruka: vrednost na portu.
    /// </summary>
    public class PortValue
    {
        public Port port;
        public object value;

        public PortValue(Port port, object value)
        {
            this.port = port;
            this.value = value;
        }
    }
}
