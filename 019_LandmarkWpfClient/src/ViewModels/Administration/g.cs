namespace Landmark.Wpf.Client.ViewModels.Administration
{
    /// <summary>
    /// A key and value pair for a combo column's list, bound by the names "k" (shown) and "v" (stored).
    /// </summary>
    public class g<K, V>
    {
        public g(K k, V v)
        {
            this.k = k;
            this.v = v;
        }

        public K k { get; }

        public V v { get; }
    }
}
