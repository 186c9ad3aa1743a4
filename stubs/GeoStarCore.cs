// Stand-in for the host's tile engine (namespace GeoStarCore): layers and envelopes as the add-in
// builds them and sends them to the map view.
using System.Collections.Generic;
using SOAENGINELib;

namespace GeoStarCore
{
    public interface ILayer
    {
        string Name { get; set; }
    }

    public interface IMultiLayer : ILayer
    {
        void Add(ILayer layer);
        int Count { get; }
    }

    public class MultiLayerClass : IMultiLayer
    {
        private readonly List<ILayer> m_Layers = new List<ILayer>();

        public string Name { get; set; }

        public void Add(ILayer layer)
        {
            m_Layers.Add(layer);
        }

        public int Count
        {
            get { return m_Layers.Count; }
        }
    }

    public interface Envelope
    {
        double XMin { get; set; }
        double XMax { get; set; }
        double YMin { get; set; }
        double YMax { get; set; }
    }

    public class EnvelopeClass : Envelope
    {
        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }
    }

    public interface TileLayer
    {
        bool Init(IGDSOperator provider);
    }

    /// <summary>
    /// A layer drawn from a tile provider; it can be initialised only from a provider that executed.
    /// </summary>
    public class TileLayerClass : TileLayer, ILayer
    {
        public string Name { get; set; }

        public bool Init(IGDSOperator provider)
        {
            GDSOperator vOperator = provider as GDSOperator;
            return vOperator != null && vOperator.Executed;
        }
    }
}
