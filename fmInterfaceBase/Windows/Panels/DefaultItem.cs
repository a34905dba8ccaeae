using System;
using System.Collections.Generic;

namespace fmInterfaceBase.Windows.Panels
{
    /// <summary>
    /// Settings entry holding lookup relations and a default flag; the parameterless constructor is
    /// what XML deserialization uses.
    /// </summary>
    public sealed class DefaultItem
    {
        public List<RelationItem> DefaultRelations { get; } = null;     // Das DefaultRelation Feld ist immer vorhanden, aber leer, falls die View die Keine Default LookupTable braucht
        public bool IsDefault { get; set; }                             // Default-Objekt

        // Parameterloser Ctor, wichtig für XML (De-)Serialisierung!!!

        public DefaultItem()
        {
            this.DefaultRelations = new List<RelationItem>();
            this.IsDefault = false;
        }

        public DefaultItem(List<RelationItem> _relation, bool _isDefault)
        {
            // The list is stored as given, not copied, so it may be null; every member below
            // checks for that.
            this.DefaultRelations = _relation;
            this.IsDefault = _isDefault;
        }

        /// <summary>
        /// Relations Item aus der Futureliste holen über die ID
        /// </summary>
        public RelationItem GetRelationItem(string stringID)
        {
            if (string.IsNullOrEmpty(stringID))
                return null;

            if (DefaultRelations == null)
                return null;

            foreach (RelationItem defRelItem in DefaultRelations)
            {
                // The null-conditional skips null entries, and == compares tags by ordinal value.
                if (defRelItem?.Tag == stringID)
                    return defRelItem;  // OK, gefunden
            }

            return null;    // Nicht gefunden
        }

        /// <summary>
        ///  Liste aller Bezeichnungen (Strings) liefern
        /// </summary>
        public string[] GetItemNames()
        {
            // Returns null rather than an empty array when there is no list, so callers must tell
            // the two apart.
            if (DefaultRelations == null)
                return null;

            // Array mit der entsprechenden Anzahl erzeugen und kopieren
            string[] strArr = new string[this.DefaultRelations.Count];
            int i = 0;
            foreach (RelationItem relItem in DefaultRelations)
            {
                // Null entries become "" so the array stays the same length as the list.
                strArr[i] = relItem?.ToString() ?? "";
                i++;
            }

            return strArr;
        }



        public void AddRelationItem(RelationItem item)
        {
            // When the list is null the item is silently dropped.
            DefaultRelations?.Add(item);
        }


    }
}
