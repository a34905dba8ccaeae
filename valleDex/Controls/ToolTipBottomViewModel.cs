/*
 * Turns a BatchInfo into display strings for a tooltip: machine, fixture, blanks and part names,
 * one entry per line. A list with more than 9 entries is cut to 8 lines plus a line holding "…".
 * For one blank, the parts of that blank are listed. For several blanks, the Parts line for each
 * shown blank holds its first part name. Change notifications are raised after each value is set.
 */
using valleDex.Model;
using zalviNor.DataBinding;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace valleDex.Controls
{
    public sealed class ToolTipBottomViewModel : NotifyPropertyChangedBase
    {
        #region Properties
        public string Blanks { get; private set; }
        public string Fixture { get; private set; }
        public bool IsMultiBlank { get; private set; }
        public string Machine { get; private set; }
        public string Parts { get; private set; }
        #endregion Properties

        #region Methods
        public void SetBatchInfo(BatchInfo batchInfo)
        {
            Machine = batchInfo.MachineName;
            NotifyPropertyChanged("Machine");

            Fixture = batchInfo.FixtureName;
            NotifyPropertyChanged("Fixture");

            // batchInfo and its Blanks must be non-null. With zero blanks, Blanks, IsMultiBlank
            // and Parts keep their previous values but are still notified.
            List<Blank> blanks = batchInfo.Blanks;
            int count = blanks.Count;
            if (count == 1)
            {
                Blank blank = batchInfo.Blanks.First();
                Blanks = blank.ToString();
                IsMultiBlank = false;

                IEnumerable<string> partNames = blank.Parts.Select(p => p.Name);
                // Example: 10 parts gives 8 names plus "…", which is 9 lines. 9 parts are all
                // shown.
                if (partNames.Count() > 9)
                    Parts = string.Join("\n", partNames.Take(8)) + "\n…";
                else
                    Parts = string.Join("\n", partNames);
            }
            else if (count > 1)
            {
                // Each blank is rendered through its ToString.
                if (count > 9)
                    Blanks = string.Join("\n", blanks.Take(8)) + "\n…";
                else
                    Blanks = string.Join("\n", blanks);

                IsMultiBlank = true;

                List<string> partNames = new List<string>();
                // Keeps the Parts lines in step with the blank lines. 9 blanks give 9 lines; 10 or
                // more give 8, matching the 8 blanks shown before "…". Below 9 blanks, Take(8)
                // yields them all.
                foreach (Blank blank in blanks.Take(count == 9 ? 9 : 8))
                {
                    List<Part> parts = blank.Parts;
                    switch (parts.Count)
                    {
                        case 0:
                            // string.Join writes null as an empty line, so each part line still
                            // lines up with its blank.
                            partNames.Add(null);
                            break;
                        case 1:
                            partNames.Add(parts[0].Name);
                            break;
                        default:
                            // ", …" marks a blank that has more parts than the one named.
                            partNames.Add(parts[0].Name + ", …");
                            break;
                    }
                }
                Parts = string.Join("\n", partNames);
            }
            NotifyPropertyChanged("Blanks");
            NotifyPropertyChanged("IsMultiBlank");
            NotifyPropertyChanged("Parts");
        }
        #endregion Methods
    }
}
