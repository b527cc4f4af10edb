// Stand-in for the framework chart control (System.Windows.Forms.DataVisualization), which Mono
// lacks: named chart elements, their collections (index or name lookup), legend and title.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>The chart whose collection holds this element; null while outside one.</summary>
        internal Chart Chart;
    }

    /// <summary>
    /// Areas, series, legends and titles. An element added without a name gets the next free
    /// one of its kind ("ChartArea1", "Series2" ...), as the framework does. Any change repaints.
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart Owner;
        private readonly string Prefix;

        internal ChartNamedElementCollection(Chart owner, string prefix)
        {
            Owner = owner;
            Prefix = prefix;
        }

        /// <summary>Null when no element has the name.</summary>
        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (item.Name == name) return item;
                return null;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = 1;
                while (this[Prefix + n] != null) n++;
                item.Name = Prefix + n;
            }
            item.Chart = Owner;
            base.InsertItem(index, item);
            Owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Chart = null;
            base.RemoveItem(index);
            Owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (T item in this) item.Chart = null;
            base.ClearItems();
            Owner.Invalidate();
        }
    }

    public class Legend : ChartNamedElement
    {
    }

    public class Title : ChartNamedElement
    {
        private string _Text = string.Empty;
        public string Text
        {
            get { return _Text; }
            set { _Text = value ?? string.Empty; Chart?.Invalidate(); }
        }
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color ForeColor { get; set; } = Color.Black;
    }
}
