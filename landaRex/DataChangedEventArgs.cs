using System;
using System.Collections.Generic;

namespace landaRex
{
    public enum DataChangedEventType
    {
        Added,
        Deleted,
        Changed
    }

    public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);

    /// <summary>
    /// Raised by BaseDynamicData when a reload finds added, deleted or changed items.
    /// </summary>
    public class DataChangedEventArgs : EventArgs
    {
        public DataChangedEventType Type { get; }
        public IEnumerable<Object> Items { get; }

        public DataChangedEventArgs(DataChangedEventType type, IEnumerable<Object> items)
        {
            Type = type;
            Items = items;
        }
    }
}
