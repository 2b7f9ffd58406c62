// Stand-in for the third-party charting library (GraphicsServer.*): series and their data.
using System;
using System.Collections.Generic;

namespace GraphicsServer.GSNet.SeriesData
{
    public interface IDataProvider { }

    public abstract class AbstractDataProvider : IDataProvider { }

    public class ArrayDataProvider : AbstractDataProvider
    {
        public ArrayDataProvider(Array data) { DataArray = data; }
        public Array DataArray { get; set; }
    }

    public interface ISeries
    {
        void BindComponent(SeriesComponent component, object provider, object member = null);
    }

    public class Series : ISeries
    {
        readonly Dictionary<SeriesComponent, Array> bound = new Dictionary<SeriesComponent, Array>();

        public Series() : this("") { }
        public Series(string name) { SeriesName = name; }

        public string SeriesName { get; set; }

        public void BindComponent(SeriesComponent component, object provider, object member = null)
        {
            if (provider is ArrayDataProvider a && a.DataArray != null) bound[component] = a.DataArray;
            else bound.Remove(component);
        }

        public int DataPointCount(SeriesComponent component) => bound.TryGetValue(component, out Array a) ? a.Length : 0;

        internal Array Raw(SeriesComponent c) => bound.TryGetValue(c, out Array a) ? a : null;

        // Values as numbers: DateTime as ticks, text as its position (1, 2, ...).
        internal double[] Values(SeriesComponent c)
        {
            Array a = Raw(c);
            if (a == null) return null;
            var r = new double[a.Length];
            for (int i = 0; i < a.Length; i++)
            {
                object o = a.GetValue(i);
                if (o is DateTime d) r[i] = d.Ticks;
                else if (o is string || o == null) r[i] = i + 1;
                else try { r[i] = Convert.ToDouble(o); } catch (Exception) { r[i] = double.NaN; }
                if (double.IsInfinity(r[i])) r[i] = double.NaN;
            }
            return r;
        }
    }
}
